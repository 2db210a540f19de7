/*
 * Lets scripts run by the ILRuntime interpreter read and write the properties of the host type
 * PlayerAction, and create one, without reflecting on each call. Register looks up each property
 * accessor and the parameterless constructor by name and exact parameter types, then hands the
 * AppDomain a static function for each one. Each function works directly on the interpreter's
 * evaluation stack. It reads the PlayerAction instance (and, for setters, the new value) from the
 * top slots and calls the real accessor. Getters and the constructor then write their result back
 * onto the stack, and the pointer each returns becomes the new stack top.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using ILRuntime.CLR.Method;
using ILRuntime.CLR.TypeSystem;
using ILRuntime.CLR.Utils;
using ILRuntime.Runtime.Enviorment;
using ILRuntime.Runtime.Intepreter;
using ILRuntime.Runtime.Stack;
using Proto3A.Account;
using AppDomain = ILRuntime.Runtime.Enviorment.AppDomain;

namespace ILRuntime.Runtime.Generated
{
    unsafe internal partial class Proto3A_Account_PlayerAction_Binding
    {
        /// <summary>
        /// Must run against the AppDomain before interpreted code calls these members, so that
        /// calls made through app are routed to the functions below. Each block reuses method and
        /// args. args is the exact parameter list used to pick the method: an empty array for a
        /// getter, and the single property type for a setter, such as uint for set_Score or float
        /// for set_Speed.
        /// </summary>
        public static unsafe void Register(AppDomain app)
        {
            // DeclaredOnly limits every lookup to members that PlayerAction declares itself, so
            // inherited accessors are never matched. Public with both Instance and Static lets one
            // set of flags serve every lookup in this method.
            BindingFlags flag = BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly;
            MethodBase method;
            Type[] args;
            Type type = typeof(PlayerAction);
            args = new Type[] { };
            // C# names property accessors get_ and set_ followed by the property name, so each
            // property's getter and setter are found as ordinary methods under those names.
            method = type.GetMethod("get_MGame", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, get_MGame_0);

            args = new Type[] { };
            method = type.GetMethod("get_Isice", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, get_Isice_1);

            args = new Type[] { };
            method = type.GetMethod("get_CurrentAction", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, get_CurrentAction_2);

            // A setter is matched on its property's exact type. Asking for int instead of uint
            // here would make GetMethod find no method.
            args = new Type[] { typeof(System.UInt32) };
            method = type.GetMethod("set_CurrentAction", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, set_CurrentAction_3);

            args = new Type[] { typeof(System.UInt32) };
            method = type.GetMethod("set_Isice", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, set_Isice_4);

            args = new Type[] { typeof(System.Single) };
            method = type.GetMethod("set_Distance", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, set_Distance_5);

            args = new Type[] { typeof(System.UInt32) };
            method = type.GetMethod("set_Score", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, set_Score_6);

            args = new Type[] { typeof(System.UInt32) };
            method = type.GetMethod("set_FishBones", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, set_FishBones_7);

            args = new Type[] { typeof(System.UInt32) };
            method = type.GetMethod("set_Coins", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, set_Coins_8);

            args = new Type[] { typeof(System.Single) };
            method = type.GetMethod("set_Speed", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, set_Speed_9);

            args = new Type[] { typeof(System.UInt32) };
            method = type.GetMethod("set_Ispaused", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, set_Ispaused_10);

            args = new Type[] { typeof(System.UInt32) };
            method = type.GetMethod("set_Currentlane", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, set_Currentlane_11);

            // MGame holds a reference type, so its setter is matched on UserGame. Its function
            // below handles the value as an object slot rather than as an inline number.
            args = new Type[] { typeof(Proto3A.Account.UserGame) };
            method = type.GetMethod("set_MGame", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, set_MGame_12);

            args = new Type[] { typeof(System.UInt32) };
            method = type.GetMethod("set_Roomid", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, set_Roomid_13);

            args = new Type[] { typeof(System.Single) };
            method = type.GetMethod("set_Coinmagnet", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, set_Coinmagnet_14);

            args = new Type[] { typeof(System.Single) };
            method = type.GetMethod("set_Scoremultiplier", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, set_Scoremultiplier_15);

            args = new Type[] { typeof(System.Single) };
            method = type.GetMethod("set_Invincibilty", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, set_Invincibilty_16);

            args = new Type[] { };
            method = type.GetMethod("get_Distance", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, get_Distance_17);

            args = new Type[] { };
            method = type.GetMethod("get_Score", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, get_Score_18);

            args = new Type[] { };
            method = type.GetMethod("get_Speed", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, get_Speed_19);

            args = new Type[] { };
            method = type.GetMethod("get_Currentlane", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, get_Currentlane_20);

            args = new Type[] { };
            method = type.GetMethod("get_Coinmagnet", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, get_Coinmagnet_21);

            args = new Type[] { };
            method = type.GetMethod("get_Scoremultiplier", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, get_Scoremultiplier_22);

            args = new Type[] { };
            method = type.GetMethod("get_Invincibilty", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, get_Invincibilty_23);

            args = new Type[] { };
            method = type.GetMethod("get_Ispaused", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, get_Ispaused_24);

            args = new Type[] { };
            method = type.GetMethod("get_FishBones", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, get_FishBones_25);

            args = new Type[] { };
            method = type.GetMethod("get_Coins", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, get_Coins_26);

            args = new Type[] { };
            // With an empty parameter array, GetConstructor picks the parameterless constructor.
            // It is registered like any other method, so a new PlayerAction created in interpreted
            // code runs Ctor_0.
            method = type.GetConstructor(flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, Ctor_0);

        }


        /// <summary>
        /// Object-returning getter. The instance sits in the top slot, one below __esp. The
        /// function reads that slot, frees it, and has PushObject store the UserGame result in the
        /// same slot. The call therefore consumes one slot and produces one, leaving the stack
        /// height unchanged.
        /// </summary>
        static StackObject* get_MGame_0(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            var ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            StackObject* __ret = ILIntepreter.Minus(__esp, 1);
            // StackObject.ToObject turns the slot back into the managed object it refers to, using
            // __mStack for reference types. CheckCLRTypes adapts that object to PlayerAction
            // before the cast.
            Proto3A.Account.PlayerAction instance_of_this_method = (Proto3A.Account.PlayerAction)typeof(Proto3A.Account.PlayerAction).CheckCLRTypes(StackObject.ToObject(__ret, __domain, __mStack));
            // The slot is freed before anything is written to it, because it is about to be reused
            // for the result. Freeing it releases whatever the slot referenced.
            __intp.Free(__ret);

            var result_of_this_method = instance_of_this_method.MGame;

            // PushObject stores the result in the slot the instance occupied and returns the
            // pointer just past it, which becomes the new top.
            return ILIntepreter.PushObject(ptr_of_this_method, __mStack, result_of_this_method);
        }

        /// <summary>
        /// Follows the same steps as get_MGame_0, except that the uint result is stored inline in
        /// the slot instead of through __mStack.
        /// </summary>
        static StackObject* get_Isice_1(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            var ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            StackObject* __ret = ILIntepreter.Minus(__esp, 1);
            Proto3A.Account.PlayerAction instance_of_this_method = (Proto3A.Account.PlayerAction)typeof(Proto3A.Account.PlayerAction).CheckCLRTypes(StackObject.ToObject(__ret, __domain, __mStack));
            __intp.Free(__ret);

            var result_of_this_method = instance_of_this_method.Isice;

            // The Integer tag tells the interpreter to read Value as a number. uint results travel
            // in this int field.
            __ret->ObjectType = ObjectTypes.Integer;
            // unchecked stops values above int.MaxValue from throwing. For example, 4294967295u is
            // stored as -1, and the same bits read back as 4294967295 when cast to uint again.
            __ret->Value = unchecked((int)result_of_this_method);
            // Returning one past the slot leaves the result on top, in place of the consumed
            // instance.
            return __ret + 1;
        }

        /// <summary>
        /// Reads CurrentAction in the same way as get_Isice_1 and returns the uint in an Integer
        /// slot.
        /// </summary>
        static StackObject* get_CurrentAction_2(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            var ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            StackObject* __ret = ILIntepreter.Minus(__esp, 1);
            Proto3A.Account.PlayerAction instance_of_this_method = (Proto3A.Account.PlayerAction)typeof(Proto3A.Account.PlayerAction).CheckCLRTypes(StackObject.ToObject(__ret, __domain, __mStack));
            __intp.Free(__ret);

            var result_of_this_method = instance_of_this_method.CurrentAction;

            __ret->ObjectType = ObjectTypes.Integer;
            __ret->Value = unchecked((int)result_of_this_method);
            return __ret + 1;
        }

        /// <summary>
        /// Setter layout: the instance was pushed first and sits two below __esp, and the new value
        /// sits one below. Only the instance slot refers to an object, so only it is freed.
        /// Returning the instance's slot pops both arguments and pushes nothing, which matches a
        /// void accessor.
        /// </summary>
        static StackObject* set_CurrentAction_3(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            var ptr_of_this_method = ILIntepreter.Minus(__esp, 1);

            // A plain cast recovers the uint from the int field and undoes the unchecked store the
            // getters use, so a Value of -1 becomes 4294967295.
            System.UInt32 @value = (uint)ptr_of_this_method->Value;

            StackObject* __ret = ILIntepreter.Minus(__esp, 2);
            Proto3A.Account.PlayerAction instance_of_this_method = (Proto3A.Account.PlayerAction)typeof(Proto3A.Account.PlayerAction).CheckCLRTypes(StackObject.ToObject(__ret, __domain, __mStack));
            // The value slot needs no Free, because a uint lives entirely in Value and has no
            // entry in __mStack.
            __intp.Free(__ret);

            instance_of_this_method.CurrentAction = value;

            // __ret is __esp minus two, so the stack top drops by two slots.
            return __ret;
        }

        /// <summary>
        /// Sets Isice from the top slot onto the instance below it, the same way
        /// set_CurrentAction_3 does.
        /// </summary>
        static StackObject* set_Isice_4(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            var ptr_of_this_method = ILIntepreter.Minus(__esp, 1);

            System.UInt32 @value = (uint)ptr_of_this_method->Value;

            StackObject* __ret = ILIntepreter.Minus(__esp, 2);
            Proto3A.Account.PlayerAction instance_of_this_method = (Proto3A.Account.PlayerAction)typeof(Proto3A.Account.PlayerAction).CheckCLRTypes(StackObject.ToObject(__ret, __domain, __mStack));
            __intp.Free(__ret);

            instance_of_this_method.Isice = value;

            return __ret;
        }

        /// <summary>
        /// Float setter. It uses the same two-slot layout as the uint setters, but it reinterprets
        /// the value's bits rather than converting them.
        /// </summary>
        static StackObject* set_Distance_5(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            var ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            // Reading the int field through a float pointer takes its raw bits as a float, so a
            // stored 1.5f comes back as 1.5f. A numeric cast would treat those bits as an integer
            // instead.
            System.Single @value = *(float*)&ptr_of_this_method->Value;
            StackObject* __ret = ILIntepreter.Minus(__esp, 2);
            Proto3A.Account.PlayerAction instance_of_this_method = (Proto3A.Account.PlayerAction)typeof(Proto3A.Account.PlayerAction).CheckCLRTypes(StackObject.ToObject(__ret, __domain, __mStack));
            __intp.Free(__ret);
            instance_of_this_method.Distance = value;
            return __ret;
        }

        /// <summary>
        /// Sets Score the same way as set_CurrentAction_3.
        /// </summary>
        static StackObject* set_Score_6(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            var ptr_of_this_method = ILIntepreter.Minus(__esp, 1);

            System.UInt32 @value = (uint)ptr_of_this_method->Value;

            StackObject* __ret = ILIntepreter.Minus(__esp, 2);
            Proto3A.Account.PlayerAction instance_of_this_method = (Proto3A.Account.PlayerAction)typeof(Proto3A.Account.PlayerAction).CheckCLRTypes(StackObject.ToObject(__ret, __domain, __mStack));
            __intp.Free(__ret);

            instance_of_this_method.Score = value;

            return __ret;
        }

        /// <summary>
        /// Sets FishBones the same way as set_CurrentAction_3.
        /// </summary>
        static StackObject* set_FishBones_7(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            var ptr_of_this_method = ILIntepreter.Minus(__esp, 1);

            System.UInt32 @value = (uint)ptr_of_this_method->Value;

            StackObject* __ret = ILIntepreter.Minus(__esp, 2);
            Proto3A.Account.PlayerAction instance_of_this_method = (Proto3A.Account.PlayerAction)typeof(Proto3A.Account.PlayerAction).CheckCLRTypes(StackObject.ToObject(__ret, __domain, __mStack));
            __intp.Free(__ret);

            instance_of_this_method.FishBones = value;

            return __ret;
        }

        /// <summary>
        /// Sets Coins the same way as set_CurrentAction_3.
        /// </summary>
        static StackObject* set_Coins_8(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            var ptr_of_this_method = ILIntepreter.Minus(__esp, 1);

            System.UInt32 @value = (uint)ptr_of_this_method->Value;

            StackObject* __ret = ILIntepreter.Minus(__esp, 2);
            Proto3A.Account.PlayerAction instance_of_this_method = (Proto3A.Account.PlayerAction)typeof(Proto3A.Account.PlayerAction).CheckCLRTypes(StackObject.ToObject(__ret, __domain, __mStack));
            __intp.Free(__ret);

            instance_of_this_method.Coins = value;

            return __ret;
        }

        /// <summary>
        /// Sets Speed by reinterpreting float bits, as set_Distance_5 does.
        /// </summary>
        static StackObject* set_Speed_9(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            var ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            System.Single @value = *(float*)&ptr_of_this_method->Value;
            StackObject* __ret = ILIntepreter.Minus(__esp, 2);
            Proto3A.Account.PlayerAction instance_of_this_method = (Proto3A.Account.PlayerAction)typeof(Proto3A.Account.PlayerAction).CheckCLRTypes(StackObject.ToObject(__ret, __domain, __mStack));
            __intp.Free(__ret);
            instance_of_this_method.Speed = value;
            return __ret;
        }

        /// <summary>
        /// Sets Ispaused the same way as set_CurrentAction_3.
        /// </summary>
        static StackObject* set_Ispaused_10(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            var ptr_of_this_method = ILIntepreter.Minus(__esp, 1);

            System.UInt32 @value = (uint)ptr_of_this_method->Value;

            StackObject* __ret = ILIntepreter.Minus(__esp, 2);
            Proto3A.Account.PlayerAction instance_of_this_method = (Proto3A.Account.PlayerAction)typeof(Proto3A.Account.PlayerAction).CheckCLRTypes(StackObject.ToObject(__ret, __domain, __mStack));
            __intp.Free(__ret);

            instance_of_this_method.Ispaused = value;

            return __ret;
        }

        /// <summary>
        /// Sets Currentlane the same way as set_CurrentAction_3.
        /// </summary>
        static StackObject* set_Currentlane_11(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            var ptr_of_this_method = ILIntepreter.Minus(__esp, 1);

            System.UInt32 @value = (uint)ptr_of_this_method->Value;

            StackObject* __ret = ILIntepreter.Minus(__esp, 2);
            Proto3A.Account.PlayerAction instance_of_this_method = (Proto3A.Account.PlayerAction)typeof(Proto3A.Account.PlayerAction).CheckCLRTypes(StackObject.ToObject(__ret, __domain, __mStack));
            __intp.Free(__ret);

            instance_of_this_method.Currentlane = value;

            return __ret;
        }

        /// <summary>
        /// Object setter. Unlike the numeric setters, the value is itself a reference held in
        /// __mStack, so both the value slot and the instance slot are converted and freed. __ret is
        /// fixed at __esp minus two before either slot is freed, and returning it pops both
        /// arguments.
        /// </summary>
        static StackObject* set_MGame_12(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            var ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            StackObject* __ret = ILIntepreter.Minus(__esp, 2);

            // The top slot holds the UserGame argument. CheckCLRTypes adapts the object it refers
            // to before the cast.
            Proto3A.Account.UserGame @value = (Proto3A.Account.UserGame)typeof(Proto3A.Account.UserGame).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            // The slot is freed only after its object has been copied into value, which releases
            // the slot's reference.
            __intp.Free(ptr_of_this_method);

            // The same pointer variable steps down to the instance slot, which sits below the
            // value because the instance was pushed first.
            ptr_of_this_method = ILIntepreter.Minus(__esp, 2);
            Proto3A.Account.PlayerAction instance_of_this_method = (Proto3A.Account.PlayerAction)typeof(Proto3A.Account.PlayerAction).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            instance_of_this_method.MGame = value;

            return __ret;
        }

        /// <summary>
        /// Sets Roomid the same way as set_CurrentAction_3.
        /// </summary>
        static StackObject* set_Roomid_13(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            var ptr_of_this_method = ILIntepreter.Minus(__esp, 1);

            System.UInt32 @value = (uint)ptr_of_this_method->Value;

            StackObject* __ret = ILIntepreter.Minus(__esp, 2);
            Proto3A.Account.PlayerAction instance_of_this_method = (Proto3A.Account.PlayerAction)typeof(Proto3A.Account.PlayerAction).CheckCLRTypes(StackObject.ToObject(__ret, __domain, __mStack));
            __intp.Free(__ret);

            instance_of_this_method.Roomid = value;

            return __ret;
        }

        /// <summary>
        /// Sets Coinmagnet by reinterpreting float bits, as set_Distance_5 does.
        /// </summary>
        static StackObject* set_Coinmagnet_14(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            var ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            System.Single @value = *(float*)&ptr_of_this_method->Value;
            StackObject* __ret = ILIntepreter.Minus(__esp, 2);
            Proto3A.Account.PlayerAction instance_of_this_method = (Proto3A.Account.PlayerAction)typeof(Proto3A.Account.PlayerAction).CheckCLRTypes(StackObject.ToObject(__ret, __domain, __mStack));
            __intp.Free(__ret);
            instance_of_this_method.Coinmagnet = value;
            return __ret;
        }

        /// <summary>
        /// Sets Scoremultiplier by reinterpreting float bits, as set_Distance_5 does.
        /// </summary>
        static StackObject* set_Scoremultiplier_15(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            var ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            System.Single @value = *(float*)&ptr_of_this_method->Value;
            StackObject* __ret = ILIntepreter.Minus(__esp, 2);
            Proto3A.Account.PlayerAction instance_of_this_method = (Proto3A.Account.PlayerAction)typeof(Proto3A.Account.PlayerAction).CheckCLRTypes(StackObject.ToObject(__ret, __domain, __mStack));
            __intp.Free(__ret);
            instance_of_this_method.Scoremultiplier = value;
            return __ret;
        }

        /// <summary>
        /// Sets Invincibilty by reinterpreting float bits, as set_Distance_5 does.
        /// </summary>
        static StackObject* set_Invincibilty_16(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            var ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            System.Single @value = *(float*)&ptr_of_this_method->Value;
            StackObject* __ret = ILIntepreter.Minus(__esp, 2);
            Proto3A.Account.PlayerAction instance_of_this_method = (Proto3A.Account.PlayerAction)typeof(Proto3A.Account.PlayerAction).CheckCLRTypes(StackObject.ToObject(__ret, __domain, __mStack));
            __intp.Free(__ret);
            instance_of_this_method.Invincibilty = value;
            return __ret;
        }

        /// <summary>
        /// Float getter. It reads the instance from the top slot, frees it, and reuses the slot for
        /// the result.
        /// </summary>
        static StackObject* get_Distance_17(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* __ret = ILIntepreter.Minus(__esp, 1);
            Proto3A.Account.PlayerAction instance_of_this_method = (Proto3A.Account.PlayerAction)typeof(Proto3A.Account.PlayerAction).CheckCLRTypes(StackObject.ToObject(__ret, __domain, __mStack));
            __intp.Free(__ret);
            var result_of_this_method = instance_of_this_method.Distance;
            // The Float tag makes the interpreter read Value as float bits. The following store
            // writes the result's bit pattern, so 2.5f arrives as 2.5f and not as the integer 2.
            __ret->ObjectType = ObjectTypes.Float;
            *(float*)&__ret->Value = result_of_this_method;
            // Returning one past the slot leaves the float on top, replacing the instance.
            return __ret + 1;
        }

        /// <summary>
        /// Reads Score and returns it as an Integer slot, as get_Isice_1 does.
        /// </summary>
        static StackObject* get_Score_18(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            var ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            StackObject* __ret = ILIntepreter.Minus(__esp, 1);
            Proto3A.Account.PlayerAction instance_of_this_method = (Proto3A.Account.PlayerAction)typeof(Proto3A.Account.PlayerAction).CheckCLRTypes(StackObject.ToObject(__ret, __domain, __mStack));
            __intp.Free(__ret);

            var result_of_this_method = instance_of_this_method.Score;

            __ret->ObjectType = ObjectTypes.Integer;
            __ret->Value = unchecked((int)result_of_this_method);
            return __ret + 1;
        }

        /// <summary>
        /// Reads Speed and stores its float bits in the reused slot, as get_Distance_17 does.
        /// </summary>
        static StackObject* get_Speed_19(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* __ret = ILIntepreter.Minus(__esp, 1);
            Proto3A.Account.PlayerAction instance_of_this_method = (Proto3A.Account.PlayerAction)typeof(Proto3A.Account.PlayerAction).CheckCLRTypes(StackObject.ToObject(__ret, __domain, __mStack));
            __intp.Free(__ret);
            var result_of_this_method = instance_of_this_method.Speed;
            __ret->ObjectType = ObjectTypes.Float;
            *(float*)&__ret->Value = result_of_this_method;
            return __ret + 1;
        }

        /// <summary>
        /// Reads Currentlane and returns it as an Integer slot, as get_Isice_1 does.
        /// </summary>
        static StackObject* get_Currentlane_20(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            var ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            StackObject* __ret = ILIntepreter.Minus(__esp, 1);
            Proto3A.Account.PlayerAction instance_of_this_method = (Proto3A.Account.PlayerAction)typeof(Proto3A.Account.PlayerAction).CheckCLRTypes(StackObject.ToObject(__ret, __domain, __mStack));
            __intp.Free(__ret);

            var result_of_this_method = instance_of_this_method.Currentlane;

            __ret->ObjectType = ObjectTypes.Integer;
            __ret->Value = unchecked((int)result_of_this_method);
            return __ret + 1;
        }

        /// <summary>
        /// Reads Coinmagnet and stores its float bits in the reused slot, as get_Distance_17 does.
        /// </summary>
        static StackObject* get_Coinmagnet_21(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* __ret = ILIntepreter.Minus(__esp, 1);
            Proto3A.Account.PlayerAction instance_of_this_method = (Proto3A.Account.PlayerAction)typeof(Proto3A.Account.PlayerAction).CheckCLRTypes(StackObject.ToObject(__ret, __domain, __mStack));
            __intp.Free(__ret);
            var result_of_this_method = instance_of_this_method.Coinmagnet;
            __ret->ObjectType = ObjectTypes.Float;
            *(float*)&__ret->Value = result_of_this_method;
            return __ret + 1;
        }

        /// <summary>
        /// Reads Scoremultiplier and stores its float bits in the reused slot, as get_Distance_17
        /// does.
        /// </summary>
        static StackObject* get_Scoremultiplier_22(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* __ret = ILIntepreter.Minus(__esp, 1);
            Proto3A.Account.PlayerAction instance_of_this_method = (Proto3A.Account.PlayerAction)typeof(Proto3A.Account.PlayerAction).CheckCLRTypes(StackObject.ToObject(__ret, __domain, __mStack));
            __intp.Free(__ret);
            var result_of_this_method = instance_of_this_method.Scoremultiplier;
            __ret->ObjectType = ObjectTypes.Float;
            *(float*)&__ret->Value = result_of_this_method;
            return __ret + 1;
        }

        /// <summary>
        /// Reads Invincibilty and stores its float bits in the reused slot, as get_Distance_17
        /// does.
        /// </summary>
        static StackObject* get_Invincibilty_23(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* __ret = ILIntepreter.Minus(__esp, 1);
            Proto3A.Account.PlayerAction instance_of_this_method = (Proto3A.Account.PlayerAction)typeof(Proto3A.Account.PlayerAction).CheckCLRTypes(StackObject.ToObject(__ret, __domain, __mStack));
            __intp.Free(__ret);
            var result_of_this_method = instance_of_this_method.Invincibilty;
            __ret->ObjectType = ObjectTypes.Float;
            *(float*)&__ret->Value = result_of_this_method;
            return __ret + 1;
        }

        /// <summary>
        /// Reads Ispaused and returns it as an Integer slot, as get_Isice_1 does.
        /// </summary>
        static StackObject* get_Ispaused_24(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            var ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            StackObject* __ret = ILIntepreter.Minus(__esp, 1);
            Proto3A.Account.PlayerAction instance_of_this_method = (Proto3A.Account.PlayerAction)typeof(Proto3A.Account.PlayerAction).CheckCLRTypes(StackObject.ToObject(__ret, __domain, __mStack));
            __intp.Free(__ret);

            var result_of_this_method = instance_of_this_method.Ispaused;

            __ret->ObjectType = ObjectTypes.Integer;
            __ret->Value = unchecked((int)result_of_this_method);
            return __ret + 1;
        }

        /// <summary>
        /// Reads FishBones and returns it as an Integer slot, as get_Isice_1 does.
        /// </summary>
        static StackObject* get_FishBones_25(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            var ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            StackObject* __ret = ILIntepreter.Minus(__esp, 1);
            Proto3A.Account.PlayerAction instance_of_this_method = (Proto3A.Account.PlayerAction)typeof(Proto3A.Account.PlayerAction).CheckCLRTypes(StackObject.ToObject(__ret, __domain, __mStack));
            __intp.Free(__ret);

            var result_of_this_method = instance_of_this_method.FishBones;

            __ret->ObjectType = ObjectTypes.Integer;
            __ret->Value = unchecked((int)result_of_this_method);
            return __ret + 1;
        }

        /// <summary>
        /// Reads Coins and returns it as an Integer slot, as get_Isice_1 does.
        /// </summary>
        static StackObject* get_Coins_26(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            var ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            StackObject* __ret = ILIntepreter.Minus(__esp, 1);
            Proto3A.Account.PlayerAction instance_of_this_method = (Proto3A.Account.PlayerAction)typeof(Proto3A.Account.PlayerAction).CheckCLRTypes(StackObject.ToObject(__ret, __domain, __mStack));
            __intp.Free(__ret);

            var result_of_this_method = instance_of_this_method.Coins;

            __ret->ObjectType = ObjectTypes.Integer;
            __ret->Value = unchecked((int)result_of_this_method);
            return __ret + 1;
        }

        /// <summary>
        /// Constructor function. It takes no arguments, so there is no slot to read or free.
        /// </summary>
        static StackObject* Ctor_0(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;

            // Minus with zero gives the current top itself. The new object goes into the first
            // free slot rather than over an argument.
            StackObject* __ret = ILIntepreter.Minus(__esp, 0);

            var result_of_this_method = new Proto3A.Account.PlayerAction();

            // PushObject stores the new PlayerAction there and returns the pointer past it, so the
            // stack grows by exactly one slot holding the new object.
            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }
    }
}
