/*
 * Lets scripts run by the ILRuntime interpreter call members of Photon's PUN and Realtime types
 * directly instead of through reflection. Each class has a Register method that looks up CLR
 * methods, property accessors, fields or a constructor by name and exact parameter types, and
 * attaches a handler to the given AppDomain. Each method handler reads the instance and arguments
 * off the interpreter's evaluation stack and converts them to CLR values. It then calls the real
 * member and writes any result into the slot where the instance or first argument sat. Field
 * bindings give each field four paths: a boxed get and set through an object reference, plus a
 * direct copy to, or assignment from, a stack slot.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ILRuntime.CLR.Method;
using ILRuntime.Runtime.Enviorment;
using ILRuntime.Runtime.Intepreter;
using ILRuntime.Runtime.Stack;
using System.Reflection;
using ILRuntime.CLR.Utils;
using ILRuntime.CLR.TypeSystem;
using Photon.Pun;
using Photon.Realtime;
using ExitGames.Client.Photon;
using System.Security;

namespace ILRuntime.Runtime.Generated
{
    /// <summary>
    /// Redirects three PhotonView members: the view id getter, the ownership check, and the RPC
    /// overload taking a string, a target and an argument array.
    /// </summary>
    internal class Photon_Pun_PhotonView_Binding
    {
        /// <summary>
        /// Each lookup uses the exact parameter type list, so an empty array selects the
        /// parameterless member and the three-type array selects one specific RPC overload; if
        /// PhotonView's signature differs, reflection finds no match.
        /// </summary>
        public static unsafe void Register(ILRuntime.Runtime.Enviorment.AppDomain app)
        {
            // DeclaredOnly limits lookups to members declared on the type itself, so inherited
            // members are not found; Static and Instance together let both kinds of public member
            // match.
            BindingFlags flag = BindingFlags.Public | BindingFlags.Static | BindingFlags.Instance | BindingFlags.DeclaredOnly;
            MethodBase method;
            Type[] args;
            Type type = typeof(Photon.Pun.PhotonView);

            args = new Type[] { };
            // Properties are bound through their accessor method, named get_ plus the property
            // name, because redirection attaches to methods.
            method = type.GetMethod("get_ViewID", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, get_ViewID_0);
            args = new Type[] { };
            method = type.GetMethod("get_IsMine", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, get_IsMine_1);
            args = new Type[] { typeof(string), typeof(RpcTarget), typeof(object[]) };
            method = type.GetMethod("RPC", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, RPC_2);
        }

        /// <summary>
        /// Handles an instance call with no arguments: the only stack entry is the PhotonView
        /// itself at __esp - 1, and that slot is reused for the int result.
        /// </summary>
        static unsafe StackObject* get_ViewID_0(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            // ret and ptr point to the same slot: the instance is read and freed first, then the
            // slot is overwritten with the result, and ret + 1 becomes the new top, so one pop and
            // one push leave the stack height unchanged.
            StackObject* ret = __esp - 1;
            StackObject* ptr = __esp - 1;
            // CheckCLRTypes converts the value taken from the stack slot, or from __mStack for
            // object entries, into the CLR type before the cast.
            Photon.Pun.PhotonView instance_of_this_method = (Photon.Pun.PhotonView)typeof(Photon.Pun.PhotonView).CheckCLRTypes(StackObject.ToObject(ptr, __domain, __mStack), ILRuntime.CLR.Utils.Extensions.TypeFlags.Default);
            // Releases the argument slot before it is overwritten with the return value.
            __intp.Free(ptr);

            var result_of_this_method = instance_of_this_method.ViewID;

            // Integers are stored inline in the slot's Value field with ObjectType Integer instead
            // of going into __mStack.
            ret->ObjectType = ObjectTypes.Integer;
            ret->Value = result_of_this_method;
            return ret + 1;
        }

        /// <summary>
        /// Same shape as get_ViewID_0, except that the result is a bool.
        /// </summary>
        static unsafe StackObject* get_IsMine_1(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ret = __esp - 1;
            StackObject* ptr = __esp - 1;
            Photon.Pun.PhotonView instance_of_this_method = (Photon.Pun.PhotonView)typeof(Photon.Pun.PhotonView).CheckCLRTypes(StackObject.ToObject(ptr, __domain, __mStack), ILRuntime.CLR.Utils.Extensions.TypeFlags.Default);
            __intp.Free(ptr);

            var result_of_this_method = instance_of_this_method.IsMine;

            ret->ObjectType = ObjectTypes.Integer;
            // Booleans travel as integers on the interpreter stack: true becomes 1 and false
            // becomes 0.
            ret->Value = result_of_this_method ? 1 : 0;
            return ret + 1;
        }

        /// <summary>
        /// Arguments are pushed left to right, so with three arguments plus the instance, the last
        /// argument (parameters) is at __esp - 1 and the instance at __esp - 4; they are read from
        /// the top down.
        /// </summary>
        static unsafe StackObject* RPC_2(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            // RPC returns nothing, so the new top is the instance's slot: all four entries are
            // popped and none are pushed.
            StackObject* ret = __esp - 4;
            StackObject* ptr = __esp - 1;
            object[] parameters = (object[])typeof(object[]).CheckCLRTypes(StackObject.ToObject(ptr, __domain, __mStack), ILRuntime.CLR.Utils.Extensions.TypeFlags.Default);
            __intp.Free(ptr);
            ptr = __esp - 2;
            // RpcTarget is an enum, so it is converted with the enum and value-type flags rather
            // than Default.
            Photon.Pun.RpcTarget target = (Photon.Pun.RpcTarget)typeof(Photon.Pun.RpcTarget).CheckCLRTypes(StackObject.ToObject(ptr, __domain, __mStack), ILRuntime.CLR.Utils.Extensions.TypeFlags.IsEnum | ILRuntime.CLR.Utils.Extensions.TypeFlags.IsValueType);
            __intp.Free(ptr);
            ptr = __esp - 3;
            string methodOrEventName = (string)typeof(System.String).CheckCLRTypes(StackObject.ToObject(ptr, __domain, __mStack), ILRuntime.CLR.Utils.Extensions.TypeFlags.Default);
            __intp.Free(ptr);
            ptr = __esp - 4;
            Photon.Pun.PhotonView instance_of_this_method = (Photon.Pun.PhotonView)typeof(Photon.Pun.PhotonView).CheckCLRTypes(StackObject.ToObject(ptr, __domain, __mStack), ILRuntime.CLR.Utils.Extensions.TypeFlags.Default);
            __intp.Free(ptr);

            // The call runs only after every slot has been read and freed, and the arguments go in
            // declaration order even though they were read in reverse.
            instance_of_this_method.RPC(methodOrEventName, target, parameters);
            // Returning ret instead of ret + 1 is what marks this as a void call on the stack.
            return ret;
        }
    }

    /// <summary>
    /// Exposes four public fields of AppSettings, plus its parameterless constructor, to
    /// interpreted code.
    /// </summary>
    internal class Photon_Realtime_AppSettings_Binding
    {
        /// <summary>
        /// Each field gets a getter and setter that work on a boxed object, plus a stack binding
        /// that copies the value to, or assigns it from, an interpreter stack slot without boxing.
        /// </summary>
        public static unsafe void Register(ILRuntime.Runtime.Enviorment.AppDomain app)
        {
            BindingFlags flag = BindingFlags.Public | BindingFlags.Static | BindingFlags.Instance | BindingFlags.DeclaredOnly;
            MethodBase method;
            FieldInfo field;
            Type[] args;
            Type type = typeof(Photon.Realtime.AppSettings);

            // GetField uses the same flags, so only public fields declared on AppSettings itself
            // are found.
            field = type.GetField("AppIdRealtime", flag);
            app.RegisterCLRFieldGetter(field, get_AppIdRealtime_0);
            app.RegisterCLRFieldSetter(field, set_AppIdRealtime_0);
            app.RegisterCLRFieldBinding(field, CopyToStack_AppIdRealtime_0, AssignFromStack_AppIdRealtime_0);
            field = type.GetField("UseNameServer", flag);
            app.RegisterCLRFieldGetter(field, get_UseNameServer_1);
            app.RegisterCLRFieldSetter(field, set_UseNameServer_1);
            app.RegisterCLRFieldBinding(field, CopyToStack_UseNameServer_1, AssignFromStack_UseNameServer_1);
            field = type.GetField("Server", flag);
            app.RegisterCLRFieldGetter(field, get_Server_2);
            app.RegisterCLRFieldSetter(field, set_Server_2);
            app.RegisterCLRFieldBinding(field, CopyToStack_Server_2, AssignFromStack_Server_2);
            field = type.GetField("Port", flag);
            app.RegisterCLRFieldGetter(field, get_Port_3);
            app.RegisterCLRFieldSetter(field, set_Port_3);
            app.RegisterCLRFieldBinding(field, CopyToStack_Port_3, AssignFromStack_Port_3);


            // An empty type array makes GetConstructor pick the parameterless constructor, which
            // is redirected to Ctor_0.
            args = new Type[] { };
            method = type.GetConstructor(flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, Ctor_0);

        }
        /// <summary>
        /// Boxed read path: returns the field as object, so the bool and int fields are boxed here.
        /// </summary>
        static object get_AppIdRealtime_0(ref object o)
        {
            return ((Photon.Realtime.AppSettings)o).AppIdRealtime;
        }

        /// <summary>
        /// Strings are reference values, so they go through PushObject, which writes them at __ret
        /// and returns the slot after it as the new top.
        /// </summary>
        static unsafe StackObject* CopyToStack_AppIdRealtime_0(ref object o, ILIntepreter __intp, StackObject* __ret, IList<object> __mStack)
        {
            var result_of_this_method = ((Photon.Realtime.AppSettings)o).AppIdRealtime;
            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }

        /// <summary>
        /// The cast throws InvalidCastException if v is neither a string nor null.
        /// </summary>
        static void set_AppIdRealtime_0(ref object o, object v)
        {
            ((Photon.Realtime.AppSettings)o).AppIdRealtime = (System.String)v;
        }

        /// <summary>
        /// Reads the new value from the slot at ptr_of_this_method and stores it in the field; the
        /// pointer is returned unchanged rather than advanced.
        /// </summary>
        static unsafe StackObject* AssignFromStack_AppIdRealtime_0(ref object o, ILIntepreter __intp, StackObject* ptr_of_this_method, IList<object> __mStack)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            System.String @AppIdRealtime = (System.String)typeof(System.String).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack), ILRuntime.CLR.Utils.Extensions.TypeFlags.Default);

            ((Photon.Realtime.AppSettings)o).AppIdRealtime = @AppIdRealtime;
            return ptr_of_this_method;
        }

        static object get_UseNameServer_1(ref object o)
        {
            return ((Photon.Realtime.AppSettings)o).UseNameServer;
        }

        static unsafe StackObject* CopyToStack_UseNameServer_1(ref object o, ILIntepreter __intp, StackObject* __ret, IList<object> __mStack)
        {
            var result_of_this_method = ((Photon.Realtime.AppSettings)o).UseNameServer;
            // As in the method handlers, the bool is written inline as 1 or 0 and the next slot is
            // returned as the new top.
            __ret->ObjectType = ObjectTypes.Integer;
            __ret->Value = result_of_this_method ? 1 : 0;
            return __ret + 1;
        }

        /// <summary>
        /// Unboxing requires v to be a boxed bool; any other boxed type throws
        /// InvalidCastException.
        /// </summary>
        static void set_UseNameServer_1(ref object o, object v)
        {
            ((Photon.Realtime.AppSettings)o).UseNameServer = (System.Boolean)v;
        }

        static unsafe StackObject* AssignFromStack_UseNameServer_1(ref object o, ILIntepreter __intp, StackObject* ptr_of_this_method, IList<object> __mStack)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            // Only a stored value of exactly 1 reads as true; 0 and every other integer read as
            // false, so a slot holding 2 sets UseNameServer to false.
            System.Boolean @UseNameServer = ptr_of_this_method->Value == 1;

            ((Photon.Realtime.AppSettings)o).UseNameServer = @UseNameServer;
            return ptr_of_this_method;
        }

        static object get_Server_2(ref object o)
        {
            return ((Photon.Realtime.AppSettings)o).Server;
        }

        static unsafe StackObject* CopyToStack_Server_2(ref object o, ILIntepreter __intp, StackObject* __ret, IList<object> __mStack)
        {
            var result_of_this_method = ((Photon.Realtime.AppSettings)o).Server;
            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }

        static void set_Server_2(ref object o, object v)
        {
            ((Photon.Realtime.AppSettings)o).Server = (System.String)v;
        }

        static unsafe StackObject* AssignFromStack_Server_2(ref object o, ILIntepreter __intp, StackObject* ptr_of_this_method, IList<object> __mStack)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            System.String @Server = (System.String)typeof(System.String).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack), ILRuntime.CLR.Utils.Extensions.TypeFlags.Default);

            ((Photon.Realtime.AppSettings)o).Server = @Server;
            return ptr_of_this_method;
        }

        static object get_Port_3(ref object o)
        {
            return ((Photon.Realtime.AppSettings)o).Port;
        }

        static unsafe StackObject* CopyToStack_Port_3(ref object o, ILIntepreter __intp, StackObject* __ret, IList<object> __mStack)
        {
            var result_of_this_method = ((Photon.Realtime.AppSettings)o).Port;
            __ret->ObjectType = ObjectTypes.Integer;
            // Port is stored inline, so a port of 1234 becomes Value 1234 with ObjectType Integer.
            __ret->Value = result_of_this_method;
            return __ret + 1;
        }

        /// <summary>
        /// Unboxing requires a boxed int; a boxed long or short throws InvalidCastException.
        /// </summary>
        static void set_Port_3(ref object o, object v)
        {
            ((Photon.Realtime.AppSettings)o).Port = (System.Int32)v;
        }

        static unsafe StackObject* AssignFromStack_Port_3(ref object o, ILIntepreter __intp, StackObject* ptr_of_this_method, IList<object> __mStack)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            // The slot's raw Value is taken as the int without checking its ObjectType.
            System.Int32 @Port = ptr_of_this_method->Value;

            ((Photon.Realtime.AppSettings)o).Port = @Port;
            return ptr_of_this_method;
        }

        /// <summary>
        /// Constructor redirection: there are no arguments on the stack, so the new object is
        /// written at __esp itself.
        /// </summary>
        static unsafe StackObject* Ctor_0(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            // Subtracting zero slots leaves __ret equal to __esp.
            StackObject* __ret = ILIntepreter.Minus(__esp, 0);

            var result_of_this_method = new Photon.Realtime.AppSettings();

            // The new AppSettings is pushed as an object, which moves the top up by one.
            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }
    }

    /// <summary>
    /// Redirects Player.ToStringFull, the CustomProperties getter and the three-argument
    /// SetCustomProperties.
    /// </summary>
    internal class Photon_Realtime_Player_Binding
    {
        public static unsafe void Register(ILRuntime.Runtime.Enviorment.AppDomain app)
        {
            BindingFlags flag = BindingFlags.Public | BindingFlags.Static | BindingFlags.Instance | BindingFlags.DeclaredOnly;
            MethodBase method;
            Type[] args;
            Type type = typeof(Photon.Realtime.Player);

            args = new Type[] { };
            method = type.GetMethod("ToStringFull", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, ToStringFull_0);
            args = new Type[] { };
            method = type.GetMethod("get_CustomProperties", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, get_CustomProperties_1);
            // Only the overload taking two Hashtables and a WebFlags is registered here; a call to
            // any other SetCustomProperties overload does not match this lookup.
            args = new Type[] { typeof(ExitGames.Client.Photon.Hashtable), typeof(ExitGames.Client.Photon.Hashtable), typeof(Photon.Realtime.WebFlags) };
            method = type.GetMethod("SetCustomProperties", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, SetCustomProperties_2);
        }

        /// <summary>
        /// The string result is written with PushObject into the slot the instance occupied.
        /// </summary>
        static unsafe StackObject* ToStringFull_0(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ret = __esp - 1;
            StackObject* ptr = __esp - 1;
            Photon.Realtime.Player instance_of_this_method = (Photon.Realtime.Player)typeof(Photon.Realtime.Player).CheckCLRTypes(StackObject.ToObject(ptr, __domain, __mStack), ILRuntime.CLR.Utils.Extensions.TypeFlags.Default);
            __intp.Free(ptr);

            var result_of_this_method = instance_of_this_method.ToStringFull();

            return ILIntepreter.PushObject(ret, __mStack, result_of_this_method);
        }

        /// <summary>
        /// Same shape as ToStringFull_0, but it returns the CustomProperties Hashtable as an
        /// object.
        /// </summary>
        static unsafe StackObject* get_CustomProperties_1(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ret = __esp - 1;
            StackObject* ptr = __esp - 1;
            Photon.Realtime.Player instance_of_this_method = (Photon.Realtime.Player)typeof(Photon.Realtime.Player).CheckCLRTypes(StackObject.ToObject(ptr, __domain, __mStack), ILRuntime.CLR.Utils.Extensions.TypeFlags.Default);
            __intp.Free(ptr);

            var result_of_this_method = instance_of_this_method.CustomProperties;

            return ILIntepreter.PushObject(ret, __mStack, result_of_this_method);
        }

        /// <summary>
        /// Four entries: the instance at __esp - 4, then propertiesToSet, expectedProperties and
        /// webFlags, with webFlags at __esp - 1; they are read from the top down, and the instance
        /// slot receives the bool result.
        /// </summary>
        static unsafe StackObject* SetCustomProperties_2(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ret = __esp - 4;
            StackObject* ptr = __esp - 1;
            // WebFlags is converted with Default flags, as a reference type, unlike the enum
            // RpcTarget in RPC_2.
            Photon.Realtime.WebFlags webFlags = (Photon.Realtime.WebFlags)typeof(Photon.Realtime.WebFlags).CheckCLRTypes(StackObject.ToObject(ptr, __domain, __mStack), ILRuntime.CLR.Utils.Extensions.TypeFlags.Default);
            __intp.Free(ptr);
            ptr = __esp - 2;
            ExitGames.Client.Photon.Hashtable expectedProperties = (ExitGames.Client.Photon.Hashtable)typeof(ExitGames.Client.Photon.Hashtable).CheckCLRTypes(StackObject.ToObject(ptr, __domain, __mStack), ILRuntime.CLR.Utils.Extensions.TypeFlags.Default);
            __intp.Free(ptr);
            ptr = __esp - 3;
            ExitGames.Client.Photon.Hashtable propertiesToSet = (ExitGames.Client.Photon.Hashtable)typeof(ExitGames.Client.Photon.Hashtable).CheckCLRTypes(StackObject.ToObject(ptr, __domain, __mStack), ILRuntime.CLR.Utils.Extensions.TypeFlags.Default);
            __intp.Free(ptr);
            ptr = __esp - 4;
            Photon.Realtime.Player instance_of_this_method = (Photon.Realtime.Player)typeof(Photon.Realtime.Player).CheckCLRTypes(StackObject.ToObject(ptr, __domain, __mStack), ILRuntime.CLR.Utils.Extensions.TypeFlags.Default);
            __intp.Free(ptr);

            // Arguments are passed in declaration order even though they were read in reverse.
            var result_of_this_method = instance_of_this_method.SetCustomProperties(propertiesToSet, expectedProperties, webFlags);

            // The bool is encoded as 1 or 0 in the old instance slot and the top moves one past
            // it, so four pops and one push leave the stack three slots lower.
            ret->ObjectType = ObjectTypes.Integer;
            ret->Value = result_of_this_method ? 1 : 0;
            return ret + 1;
        }
    }

    /// <summary>
    /// Redirects five RoomInfo members; none takes arguments, so each handler replaces the instance
    /// slot with the result.
    /// </summary>
    internal class Photon_Realtime_RoomInfo_Binding
    {
        public static unsafe void Register(ILRuntime.Runtime.Enviorment.AppDomain app)
        {
            BindingFlags flag = BindingFlags.Public | BindingFlags.Static | BindingFlags.Instance | BindingFlags.DeclaredOnly;
            MethodBase method;
            Type[] args;
            Type type = typeof(Photon.Realtime.RoomInfo);

            args = new Type[] { };
            method = type.GetMethod("ToStringFull", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, ToStringFull_0);
            args = new Type[] { };
            method = type.GetMethod("get_PlayerCount", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, get_PlayerCount_1);
            args = new Type[] { };
            method = type.GetMethod("get_MaxPlayers", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, get_MaxPlayers_2);
            args = new Type[] { };
            method = type.GetMethod("get_CustomProperties", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, get_CustomProperties_3);
            args = new Type[] { };
            method = type.GetMethod("get_Name", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, get_Name_4);
        }

        /// <summary>
        /// Same shape as ToStringFull_0 on Player, but reads a RoomInfo instance.
        /// </summary>
        static unsafe StackObject* ToStringFull_0(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ret = __esp - 1;
            StackObject* ptr = __esp - 1;
            Photon.Realtime.RoomInfo instance_of_this_method = (Photon.Realtime.RoomInfo)typeof(Photon.Realtime.RoomInfo).CheckCLRTypes(StackObject.ToObject(ptr, __domain, __mStack), ILRuntime.CLR.Utils.Extensions.TypeFlags.Default);
            __intp.Free(ptr);

            var result_of_this_method = instance_of_this_method.ToStringFull();

            return ILIntepreter.PushObject(ret, __mStack, result_of_this_method);
        }

        /// <summary>
        /// PlayerCount is stored inline as an integer, so no __mStack entry is used.
        /// </summary>
        static unsafe StackObject* get_PlayerCount_1(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ret = __esp - 1;
            StackObject* ptr = __esp - 1;
            Photon.Realtime.RoomInfo instance_of_this_method = (Photon.Realtime.RoomInfo)typeof(Photon.Realtime.RoomInfo).CheckCLRTypes(StackObject.ToObject(ptr, __domain, __mStack), ILRuntime.CLR.Utils.Extensions.TypeFlags.Default);
            __intp.Free(ptr);

            var result_of_this_method = instance_of_this_method.PlayerCount;

            ret->ObjectType = ObjectTypes.Integer;
            ret->Value = result_of_this_method;
            return ret + 1;
        }

        /// <summary>
        /// The value is written with ObjectType Integer, so interpreted code reads it as an int
        /// whatever its declared numeric type.
        /// </summary>
        static unsafe StackObject* get_MaxPlayers_2(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ret = __esp - 1;
            StackObject* ptr = __esp - 1;
            Photon.Realtime.RoomInfo instance_of_this_method = (Photon.Realtime.RoomInfo)typeof(Photon.Realtime.RoomInfo).CheckCLRTypes(StackObject.ToObject(ptr, __domain, __mStack), ILRuntime.CLR.Utils.Extensions.TypeFlags.Default);
            __intp.Free(ptr);

            var result_of_this_method = instance_of_this_method.MaxPlayers;

            ret->ObjectType = ObjectTypes.Integer;
            ret->Value = result_of_this_method;
            return ret + 1;
        }

        /// <summary>
        /// The result is a reference, so PushObject is used instead of an inline integer.
        /// </summary>
        static unsafe StackObject* get_CustomProperties_3(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ret = __esp - 1;
            StackObject* ptr = __esp - 1;
            Photon.Realtime.RoomInfo instance_of_this_method = (Photon.Realtime.RoomInfo)typeof(Photon.Realtime.RoomInfo).CheckCLRTypes(StackObject.ToObject(ptr, __domain, __mStack), ILRuntime.CLR.Utils.Extensions.TypeFlags.Default);
            __intp.Free(ptr);

            var result_of_this_method = instance_of_this_method.CustomProperties;

            return ILIntepreter.PushObject(ret, __mStack, result_of_this_method);
        }

        /// <summary>
        /// The room name string is pushed as an object, like the other reference results.
        /// </summary>
        static unsafe StackObject* get_Name_4(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ret = __esp - 1;
            StackObject* ptr = __esp - 1;
            Photon.Realtime.RoomInfo instance_of_this_method = (Photon.Realtime.RoomInfo)typeof(Photon.Realtime.RoomInfo).CheckCLRTypes(StackObject.ToObject(ptr, __domain, __mStack), ILRuntime.CLR.Utils.Extensions.TypeFlags.Default);
            __intp.Free(ptr);

            var result_of_this_method = instance_of_this_method.Name;

            return ILIntepreter.PushObject(ret, __mStack, result_of_this_method);
        }
    }
}
