/*
 * Exposes TypedLobby to ILRuntime-interpreted code. Its Name field gets the four field accessors,
 * and its (string, LobbyType) constructor is redirected to a native handler. The field accessors
 * read or write Name either as a plain object or straight from an interpreter stack slot, and the
 * constructor handler pops both arguments and pushes the new lobby.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using ILRuntime.CLR.Method;
using ILRuntime.CLR.Utils;
using ILRuntime.Runtime.Enviorment;
using ILRuntime.Runtime.Intepreter;
using ILRuntime.Runtime.Stack;
using Photon.Realtime;
using AppDomain = ILRuntime.Runtime.Enviorment.AppDomain;

namespace ILRuntime.Runtime.Generated;
using Extensions = ILRuntime.CLR.Utils.Extensions;

internal class Photon_Realtime_TypedLobby_Binding
{
	public unsafe static void Register(AppDomain app)
	{
		BindingFlags bindingFlags = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public;
		MethodBase method;
		Type[] param;
		Type typeFromHandle = typeof(TypedLobby);
		FieldInfo field = typeFromHandle.GetField("Name", bindingFlags);
		app.RegisterCLRFieldGetter(field, get_Name_0);
		app.RegisterCLRFieldSetter(field, set_Name_0);
		app.RegisterCLRFieldBinding(field, CopyToStack_Name_0, AssignFromStack_Name_0);
		// The constructor is matched by this exact parameter order, with the name first and the
		// lobby type second.
		param = new Type[2]
		{
			typeof(string),
			typeof(LobbyType)
		};
		method = typeFromHandle.GetConstructor(bindingFlags, null, param, null);
		app.RegisterCLRMethodRedirection(method, Ctor_0);
	}

	private static object get_Name_0(ref object o)
	{
		return ((TypedLobby)o).Name;
	}

	private unsafe static StackObject* CopyToStack_Name_0(ref object o, ILIntepreter __intp, StackObject* __ret, IList<object> __mStack)
	{
		string name = ((TypedLobby)o).Name;
		return ILIntepreter.PushObject(__ret, __mStack, name);
	}

	private static void set_Name_0(ref object o, object v)
	{
		((TypedLobby)o).Name = (string)v;
	}

	private unsafe static StackObject* AssignFromStack_Name_0(ref object o, ILIntepreter __intp, StackObject* ptr_of_this_method, IList<object> __mStack)
	{
		AppDomain appDomain = __intp.AppDomain;
		// The slot is resolved to an object and checked as string before it is assigned to Name.
		string value = (string)typeof(string).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, appDomain, __mStack));
		((TypedLobby)o).Name = value;
		return ptr_of_this_method;
	}

	private unsafe static StackObject* Ctor_0(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
	{
		AppDomain appDomain = __intp.AppDomain;
		// Arguments were pushed in declaration order, so the lobby type is at esp-1 and the name
		// at esp-2. The result is written at esp-2, so two slots become one.
		StackObject* ptr_of_this_method = ILIntepreter.Minus(__esp, 2);
		StackObject* ptr = ILIntepreter.Minus(__esp, 1);
		// The enum and value-type flags tell CheckCLRTypes that LobbyType is an enum value type,
		// which the cast from the slot's object relies on.
		LobbyType type = (LobbyType)typeof(LobbyType).CheckCLRTypes(StackObject.ToObject(ptr, appDomain, __mStack), Extensions.TypeFlags.IsEnum | Extensions.TypeFlags.IsValueType);
		__intp.Free(ptr);
		ptr = ILIntepreter.Minus(__esp, 2);
		// The name is read after the type, working down from the top of the stack.
		string name = (string)typeof(string).CheckCLRTypes(StackObject.ToObject(ptr, appDomain, __mStack));
		__intp.Free(ptr);
		TypedLobby obj = new TypedLobby(name, type);
		return ILIntepreter.PushObject(ptr_of_this_method, __mStack, obj);
	}
}
