/*
 * Redirects four Room property getters so that calls from interpreted code are served by native
 * handlers working on the interpreter's stack. Each handler finds the Room instance in the top
 * slot at esp-1, reads it, frees it and reads the property. It then writes the result back into
 * that same slot, so one stack entry is replaced by one and the stack depth stays the same.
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

internal class Photon_Realtime_Room_Binding
{
	public unsafe static void Register(AppDomain app)
	{
		BindingFlags bindingAttr = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public;
		MethodBase method;
		Type[] array;
		Type typeFromHandle = typeof(Room);
		array = new Type[0];
		// With an empty parameter array, only the parameterless get_ accessor matches.
		method = typeFromHandle.GetMethod("get_Name", bindingAttr, null, array, null);
		app.RegisterCLRMethodRedirection(method, get_Name_0);
		array = new Type[0];
		method = typeFromHandle.GetMethod("get_PlayerCount", bindingAttr, null, array, null);
		app.RegisterCLRMethodRedirection(method, get_PlayerCount_1);
		array = new Type[0];
		method = typeFromHandle.GetMethod("get_MaxPlayers", bindingAttr, null, array, null);
		app.RegisterCLRMethodRedirection(method, get_MaxPlayers_2);
		array = new Type[0];
		method = typeFromHandle.GetMethod("get_Players", bindingAttr, null, array, null);
		app.RegisterCLRMethodRedirection(method, get_Players_3);
	}

	private unsafe static StackObject* get_Name_0(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
	{
		AppDomain appDomain = __intp.AppDomain;
		// ptr_of_this_method and ptr address the same slot: the instance is read from it, and the
		// result later overwrites it.
		StackObject* ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
		StackObject* ptr = ILIntepreter.Minus(__esp, 1);
		Room room = (Room)typeof(Room).CheckCLRTypes(StackObject.ToObject(ptr, appDomain, __mStack));
		// The slot is freed before it is reused for the return value.
		__intp.Free(ptr);
		string name = room.Name;
		// The string result is pushed through PushObject at the freed instance slot.
		return ILIntepreter.PushObject(ptr_of_this_method, __mStack, name);
	}

	private unsafe static StackObject* get_PlayerCount_1(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
	{
		AppDomain appDomain = __intp.AppDomain;
		StackObject* ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
		StackObject* ptr = ILIntepreter.Minus(__esp, 1);
		Room room = (Room)typeof(Room).CheckCLRTypes(StackObject.ToObject(ptr, appDomain, __mStack));
		__intp.Free(ptr);
		int playerCount = room.PlayerCount;
		// Int results are stored inline and tagged as Integer, and the returned pointer is one
		// past that slot.
		ptr_of_this_method->ObjectType = ObjectTypes.Integer;
		ptr_of_this_method->Value = playerCount;
		return ptr_of_this_method + 1;
	}

	private unsafe static StackObject* get_MaxPlayers_2(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
	{
		AppDomain appDomain = __intp.AppDomain;
		StackObject* ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
		StackObject* ptr = ILIntepreter.Minus(__esp, 1);
		Room room = (Room)typeof(Room).CheckCLRTypes(StackObject.ToObject(ptr, appDomain, __mStack));
		__intp.Free(ptr);
		int maxPlayers = room.MaxPlayers;
		ptr_of_this_method->ObjectType = ObjectTypes.Integer;
		ptr_of_this_method->Value = maxPlayers;
		return ptr_of_this_method + 1;
	}

	private unsafe static StackObject* get_Players_3(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
	{
		AppDomain appDomain = __intp.AppDomain;
		StackObject* ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
		StackObject* ptr = ILIntepreter.Minus(__esp, 1);
		Room room = (Room)typeof(Room).CheckCLRTypes(StackObject.ToObject(ptr, appDomain, __mStack));
		__intp.Free(ptr);
		// The dictionary returned by room.Players is pushed as it is; this handler makes no copy.
		Dictionary<int, Player> players = room.Players;
		return ILIntepreter.PushObject(ptr_of_this_method, __mStack, players);
	}
}
