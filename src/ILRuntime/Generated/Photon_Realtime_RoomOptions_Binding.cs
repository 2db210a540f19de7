/*
 * Exposes members of Photon's RoomOptions to ILRuntime-interpreted code by registering native
 * handlers with the AppDomain. Register finds each member by name and signature and installs one
 * of two handler kinds. Method redirections pop their arguments off the interpreter's evaluation
 * stack and push any result. Fields get four accessors: an object-based getter and setter, plus a
 * pair that moves the value directly between the field and a stack slot. Nothing else in this
 * class installs these handlers, so Register has to run on the AppDomain before they can be used.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using ExitGames.Client.Photon;
using ILRuntime.CLR.Method;
using ILRuntime.CLR.Utils;
using ILRuntime.Runtime.Enviorment;
using ILRuntime.Runtime.Intepreter;
using ILRuntime.Runtime.Stack;
using Photon.Realtime;
using AppDomain = ILRuntime.Runtime.Enviorment.AppDomain;

namespace ILRuntime.Runtime.Generated;

internal class Photon_Realtime_RoomOptions_Binding
{
	public unsafe static void Register(AppDomain app)
	{
		// DeclaredOnly limits every lookup to members RoomOptions declares itself, so a member
		// inherited from a base type is not found here.
		BindingFlags bindingFlags = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public;
		MethodBase method;
		Type[] param;
		Type typeFromHandle = typeof(RoomOptions);
		param = new Type[1] { typeof(bool) };
		// Property setters are found by their accessor name set_X together with the exact
		// parameter types, so renaming the property or changing its type breaks the lookup.
		method = typeFromHandle.GetMethod("set_IsVisible", bindingFlags, null, param, null);
		app.RegisterCLRMethodRedirection(method, set_IsVisible_0);
		param = new Type[1] { typeof(bool) };
		method = typeFromHandle.GetMethod("set_CleanupCacheOnLeave", bindingFlags, null, param, null);
		app.RegisterCLRMethodRedirection(method, set_CleanupCacheOnLeave_1);
		// The getter and setter work on boxed objects, while the CopyToStack/AssignFromStack pair
		// reads or writes the field straight through an interpreter stack slot.
		FieldInfo field = typeFromHandle.GetField("MaxPlayers", bindingFlags);
		app.RegisterCLRFieldGetter(field, get_MaxPlayers_0);
		app.RegisterCLRFieldSetter(field, set_MaxPlayers_0);
		app.RegisterCLRFieldBinding(field, CopyToStack_MaxPlayers_0, AssignFromStack_MaxPlayers_0);
		field = typeFromHandle.GetField("PlayerTtl", bindingFlags);
		app.RegisterCLRFieldGetter(field, get_PlayerTtl_1);
		app.RegisterCLRFieldSetter(field, set_PlayerTtl_1);
		app.RegisterCLRFieldBinding(field, CopyToStack_PlayerTtl_1, AssignFromStack_PlayerTtl_1);
		field = typeFromHandle.GetField("EmptyRoomTtl", bindingFlags);
		app.RegisterCLRFieldGetter(field, get_EmptyRoomTtl_2);
		app.RegisterCLRFieldSetter(field, set_EmptyRoomTtl_2);
		app.RegisterCLRFieldBinding(field, CopyToStack_EmptyRoomTtl_2, AssignFromStack_EmptyRoomTtl_2);
		field = typeFromHandle.GetField("CustomRoomProperties", bindingFlags);
		app.RegisterCLRFieldGetter(field, get_CustomRoomProperties_3);
		app.RegisterCLRFieldSetter(field, set_CustomRoomProperties_3);
		app.RegisterCLRFieldBinding(field, CopyToStack_CustomRoomProperties_3, AssignFromStack_CustomRoomProperties_3);
		field = typeFromHandle.GetField("CustomRoomPropertiesForLobby", bindingFlags);
		app.RegisterCLRFieldGetter(field, get_CustomRoomPropertiesForLobby_4);
		app.RegisterCLRFieldSetter(field, set_CustomRoomPropertiesForLobby_4);
		app.RegisterCLRFieldBinding(field, CopyToStack_CustomRoomPropertiesForLobby_4, AssignFromStack_CustomRoomPropertiesForLobby_4);
		// An empty parameter array selects the public parameterless constructor.
		param = new Type[0];
		method = typeFromHandle.GetConstructor(bindingFlags, null, param, null);
		app.RegisterCLRMethodRedirection(method, Ctor_0);
	}

	/// <summary>
	/// Redirection for the IsVisible setter. The instance is pushed first and the bool argument
	/// second, so with the stack top at esp the bool sits at esp-1 and the RoomOptions at esp-2.
	/// </summary>
	private unsafe static StackObject* set_IsVisible_0(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
	{
		AppDomain appdomain = __intp.AppDomain;
		StackObject* ptr = ILIntepreter.Minus(__esp, 2);
		ptr = ILIntepreter.Minus(__esp, 1);
		// Bools travel as an integer in Value, and only 1 maps to true; 0 or any other value gives
		// false.
		bool value = ptr->Value == 1;
		ptr = ILIntepreter.Minus(__esp, 2);
		RoomOptions obj = (RoomOptions)typeof(RoomOptions).CheckCLRTypes(StackObject.ToObject(ptr, appdomain, __mStack));
		// The instance slot is released before the setter runs, because the reference is already
		// held in obj.
		__intp.Free(ptr);
		obj.IsVisible = value;
		// Returning esp-2 pops both argument slots and pushes nothing, which matches a void
		// setter.
		return ptr;
	}

	/// <summary>
	/// Uses the same stack layout as set_IsVisible_0: the bool is at esp-1 and the instance at
	/// esp-2, and both are popped with no result pushed.
	/// </summary>
	private unsafe static StackObject* set_CleanupCacheOnLeave_1(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
	{
		AppDomain appdomain = __intp.AppDomain;
		StackObject* ptr = ILIntepreter.Minus(__esp, 2);
		ptr = ILIntepreter.Minus(__esp, 1);
		bool value = ptr->Value == 1;
		ptr = ILIntepreter.Minus(__esp, 2);
		RoomOptions obj = (RoomOptions)typeof(RoomOptions).CheckCLRTypes(StackObject.ToObject(ptr, appdomain, __mStack));
		__intp.Free(ptr);
		obj.CleanupCacheOnLeave = value;
		return ptr;
	}

	/// <summary>
	/// Object-based getter, so the int field is returned boxed.
	/// </summary>
	private unsafe static object get_MaxPlayers_0(ref object o)
	{
		return ((RoomOptions)o).MaxPlayers;
	}

	/// <summary>
	/// Writes MaxPlayers into the slot at __ret, tags it as Integer and returns the next free slot.
	/// That pushes exactly one value without creating an object.
	/// </summary>
	private unsafe static StackObject* CopyToStack_MaxPlayers_0(ref object o, ILIntepreter __intp, StackObject* __ret, IList<object> __mStack)
	{
		int maxPlayers = ((RoomOptions)o).MaxPlayers;
		__ret->ObjectType = ObjectTypes.Integer;
		__ret->Value = maxPlayers;
		return __ret + 1;
	}

	/// <summary>
	/// The unboxing cast needs v to be a boxed int; any other type throws InvalidCastException.
	/// </summary>
	private static void set_MaxPlayers_0(ref object o, object v)
	{
		((RoomOptions)o).MaxPlayers = (int)v;
	}

	/// <summary>
	/// Takes the int directly from the slot's Value and returns the slot pointer unchanged.
	/// </summary>
	private unsafe static StackObject* AssignFromStack_MaxPlayers_0(ref object o, ILIntepreter __intp, StackObject* ptr_of_this_method, IList<object> __mStack)
	{
		AppDomain appDomain = __intp.AppDomain;
		int value = ptr_of_this_method->Value;
		((RoomOptions)o).MaxPlayers = value;
		return ptr_of_this_method;
	}

	private static object get_PlayerTtl_1(ref object o)
	{
		return ((RoomOptions)o).PlayerTtl;
	}

	/// <summary>
	/// Follows the MaxPlayers pattern: it writes an Integer slot and advances the pointer by one.
	/// </summary>
	private unsafe static StackObject* CopyToStack_PlayerTtl_1(ref object o, ILIntepreter __intp, StackObject* __ret, IList<object> __mStack)
	{
		int playerTtl = ((RoomOptions)o).PlayerTtl;
		__ret->ObjectType = ObjectTypes.Integer;
		__ret->Value = playerTtl;
		return __ret + 1;
	}

	private static void set_PlayerTtl_1(ref object o, object v)
	{
		((RoomOptions)o).PlayerTtl = (int)v;
	}

	private unsafe static StackObject* AssignFromStack_PlayerTtl_1(ref object o, ILIntepreter __intp, StackObject* ptr_of_this_method, IList<object> __mStack)
	{
		AppDomain appDomain = __intp.AppDomain;
		int value = ptr_of_this_method->Value;
		((RoomOptions)o).PlayerTtl = value;
		return ptr_of_this_method;
	}

	private static object get_EmptyRoomTtl_2(ref object o)
	{
		return ((RoomOptions)o).EmptyRoomTtl;
	}

	private unsafe static StackObject* CopyToStack_EmptyRoomTtl_2(ref object o, ILIntepreter __intp, StackObject* __ret, IList<object> __mStack)
	{
		int emptyRoomTtl = ((RoomOptions)o).EmptyRoomTtl;
		__ret->ObjectType = ObjectTypes.Integer;
		__ret->Value = emptyRoomTtl;
		return __ret + 1;
	}

	private static void set_EmptyRoomTtl_2(ref object o, object v)
	{
		((RoomOptions)o).EmptyRoomTtl = (int)v;
	}

	private unsafe static StackObject* AssignFromStack_EmptyRoomTtl_2(ref object o, ILIntepreter __intp, StackObject* ptr_of_this_method, IList<object> __mStack)
	{
		AppDomain appDomain = __intp.AppDomain;
		int value = ptr_of_this_method->Value;
		((RoomOptions)o).EmptyRoomTtl = value;
		return ptr_of_this_method;
	}

	private static object get_CustomRoomProperties_3(ref object o)
	{
		return ((RoomOptions)o).CustomRoomProperties;
	}

	/// <summary>
	/// Unlike the int fields, which are written into the slot itself, a reference value is pushed
	/// through PushObject together with the managed object list __mStack.
	/// </summary>
	private unsafe static StackObject* CopyToStack_CustomRoomProperties_3(ref object o, ILIntepreter __intp, StackObject* __ret, IList<object> __mStack)
	{
		Hashtable customRoomProperties = ((RoomOptions)o).CustomRoomProperties;
		return ILIntepreter.PushObject(__ret, __mStack, customRoomProperties);
	}

	private static void set_CustomRoomProperties_3(ref object o, object v)
	{
		((RoomOptions)o).CustomRoomProperties = (Hashtable)v;
	}

	private unsafe static StackObject* AssignFromStack_CustomRoomProperties_3(ref object o, ILIntepreter __intp, StackObject* ptr_of_this_method, IList<object> __mStack)
	{
		AppDomain appDomain = __intp.AppDomain;
		// ToObject resolves the slot to an object, which passes through CheckCLRTypes for
		// Hashtable before the cast.
		Hashtable obj = (Hashtable)typeof(Hashtable).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, appDomain, __mStack));
		((RoomOptions)o).CustomRoomProperties = obj;
		return ptr_of_this_method;
	}

	private static object get_CustomRoomPropertiesForLobby_4(ref object o)
	{
		return ((RoomOptions)o).CustomRoomPropertiesForLobby;
	}

	private unsafe static StackObject* CopyToStack_CustomRoomPropertiesForLobby_4(ref object o, ILIntepreter __intp, StackObject* __ret, IList<object> __mStack)
	{
		string[] customRoomPropertiesForLobby = ((RoomOptions)o).CustomRoomPropertiesForLobby;
		return ILIntepreter.PushObject(__ret, __mStack, customRoomPropertiesForLobby);
	}

	private static void set_CustomRoomPropertiesForLobby_4(ref object o, object v)
	{
		((RoomOptions)o).CustomRoomPropertiesForLobby = (string[])v;
	}

	private unsafe static StackObject* AssignFromStack_CustomRoomPropertiesForLobby_4(ref object o, ILIntepreter __intp, StackObject* ptr_of_this_method, IList<object> __mStack)
	{
		AppDomain appDomain = __intp.AppDomain;
		// Works like the Hashtable assignment, with the target type string[].
		string[] value = (string[])typeof(string[]).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, appDomain, __mStack));
		((RoomOptions)o).CustomRoomPropertiesForLobby = value;
		return ptr_of_this_method;
	}

	/// <summary>
	/// Parameterless constructor, so Minus(__esp, 0) is the current top. The new RoomOptions is
	/// pushed there, which leaves the stack one slot higher.
	/// </summary>
	private unsafe static StackObject* Ctor_0(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
	{
		AppDomain appDomain = __intp.AppDomain;
		StackObject* ptr_of_this_method = ILIntepreter.Minus(__esp, 0);
		RoomOptions obj = new RoomOptions();
		return ILIntepreter.PushObject(ptr_of_this_method, __mStack, obj);
	}
}
