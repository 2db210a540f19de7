/*
 * Lets interpreted ILRuntime code call members of the host GlobalController class directly,
 * without reflection on each call. Register looks up eight methods and ten fields by reflection
 * once and hands the domain a delegate for each. Each method stub reads its arguments from the
 * interpreter's evaluation stack, starting with the last argument at __esp - 1 and working down to
 * the instance or first argument. It then calls the real member and returns the new stack top,
 * which either holds the result or is the frame base for void calls. Each field gets a
 * getter/setter pair working on boxed objects and a CopyToStack/AssignFromStack pair working on
 * stack slots. Register has to run on the domain before these stubs can be used.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

using ILRuntime.CLR.Method;
using ILRuntime.CLR.Utils;
using ILRuntime.Runtime.Enviorment;
using ILRuntime.Runtime.Intepreter;
using ILRuntime.Runtime.Stack;

namespace ILRuntime.Runtime.Generated
{
    /// <summary>
    /// Declared unsafe because every stub works on raw StackObject pointers into the interpreter
    /// stack. No instances are created: all members are static and reached only through the
    /// delegates that Register passes to the AppDomain.
    /// </summary>
    unsafe class GlobalController_Binding
    {
        /// <summary>
        /// Each method is bound in the same three steps: build the exact parameter type list,
        /// resolve that overload, then register the matching stub. Fields are resolved by name
        /// alone and get three registrations each, so every field has two ways of being read and
        /// written.
        /// </summary>
        public static void Register(ILRuntime.Runtime.Enviorment.AppDomain app)
        {
            // DeclaredOnly limits lookups to members declared on GlobalController itself, so
            // inherited members are not found. Public with both Instance and Static lets one flag
            // set cover the instance methods and the static LoadSceneWithLoadingExtension and
            // Instance.
            BindingFlags flag = BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly;
            MethodBase method;
            FieldInfo field;
            Type[] args;
            Type type = typeof(global::GlobalController);

            // With a null binder and null modifiers, GetMethod matches parameter types exactly.
            // Log(object) is therefore chosen over any other Log overload, and the stub below
            // assumes that one-argument shape.
            args = new Type[]{typeof(System.Object)};
            method = type.GetMethod("Log", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, Log_0);

            // An empty type array selects the parameterless overload of OnClickButton.
            args = new Type[]{};
            method = type.GetMethod("OnClickButton", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, OnClickButton_1);

            args = new Type[]{};
            method = type.GetMethod("HideLoading", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, HideLoading_2);

            // The delegate type must be exactly Action<AsyncOperation> for the exact-match lookup
            // to find this overload.
            args = new Type[]{typeof(System.String), typeof(System.Action<UnityEngine.AsyncOperation>)};
            method = type.GetMethod("LoadSceneWithLoadingExtension", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, LoadSceneWithLoadingExtension_3);

            args = new Type[]{typeof(System.UInt32), typeof(System.Int32)};
            method = type.GetMethod("SetCahcePage", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, SetCahcePage_4);

            args = new Type[]{typeof(System.UInt32)};
            method = type.GetMethod("GetCahcePage", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, GetCahcePage_5);

            args = new Type[]{typeof(System.UInt32)};
            method = type.GetMethod("GetCacheGameInfoIndexList", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, GetCacheGameInfoIndexList_6);

            args = new Type[]{typeof(System.UInt32), typeof(System.UInt32)};
            method = type.GetMethod("SetCacheGameInfoIndex", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, SetCacheGameInfoIndex_7);


            // Field lookups use the same flags, so public static and instance fields are both
            // found. Instance is the only static field here: its accessors ignore the target
            // object, while every other field's accessors cast the target to GlobalController.
            field = type.GetField("Instance", flag);
            app.RegisterCLRFieldGetter(field, get_Instance_0);
            app.RegisterCLRFieldSetter(field, set_Instance_0);
            // The getter and setter work on boxed values. The binding pair reads and writes
            // interpreter stack slots directly, so field loads and stores in interpreted code
            // avoid boxing through object.
            app.RegisterCLRFieldBinding(field, CopyToStack_Instance_0, AssignFromStack_Instance_0);
            field = type.GetField("GameInfo", flag);
            app.RegisterCLRFieldGetter(field, get_GameInfo_1);
            app.RegisterCLRFieldSetter(field, set_GameInfo_1);
            app.RegisterCLRFieldBinding(field, CopyToStack_GameInfo_1, AssignFromStack_GameInfo_1);
            field = type.GetField("UserProfile", flag);
            app.RegisterCLRFieldGetter(field, get_UserProfile_2);
            app.RegisterCLRFieldSetter(field, set_UserProfile_2);
            app.RegisterCLRFieldBinding(field, CopyToStack_UserProfile_2, AssignFromStack_UserProfile_2);
            field = type.GetField("ClinicInfo", flag);
            app.RegisterCLRFieldGetter(field, get_ClinicInfo_3);
            app.RegisterCLRFieldSetter(field, set_ClinicInfo_3);
            app.RegisterCLRFieldBinding(field, CopyToStack_ClinicInfo_3, AssignFromStack_ClinicInfo_3);
            field = type.GetField("onTrainingExite", flag);
            app.RegisterCLRFieldGetter(field, get_onTrainingExite_4);
            app.RegisterCLRFieldSetter(field, set_onTrainingExite_4);
            app.RegisterCLRFieldBinding(field, CopyToStack_onTrainingExite_4, AssignFromStack_onTrainingExite_4);
            field = type.GetField("UserInfo", flag);
            app.RegisterCLRFieldGetter(field, get_UserInfo_5);
            app.RegisterCLRFieldSetter(field, set_UserInfo_5);
            app.RegisterCLRFieldBinding(field, CopyToStack_UserInfo_5, AssignFromStack_UserInfo_5);
            field = type.GetField("GameGaborInfo", flag);
            app.RegisterCLRFieldGetter(field, get_GameGaborInfo_6);
            app.RegisterCLRFieldSetter(field, set_GameGaborInfo_6);
            app.RegisterCLRFieldBinding(field, CopyToStack_GameGaborInfo_6, AssignFromStack_GameGaborInfo_6);
            field = type.GetField("GameGaborFilterInfo", flag);
            app.RegisterCLRFieldGetter(field, get_GameGaborFilterInfo_7);
            app.RegisterCLRFieldSetter(field, set_GameGaborFilterInfo_7);
            app.RegisterCLRFieldBinding(field, CopyToStack_GameGaborFilterInfo_7, AssignFromStack_GameGaborFilterInfo_7);
            field = type.GetField("GameGaborFilterArg", flag);
            app.RegisterCLRFieldGetter(field, get_GameGaborFilterArg_8);
            app.RegisterCLRFieldSetter(field, set_GameGaborFilterArg_8);
            app.RegisterCLRFieldBinding(field, CopyToStack_GameGaborFilterArg_8, AssignFromStack_GameGaborFilterArg_8);
            field = type.GetField("UserGames", flag);
            app.RegisterCLRFieldGetter(field, get_UserGames_9);
            app.RegisterCLRFieldSetter(field, set_UserGames_9);
            app.RegisterCLRFieldBinding(field, CopyToStack_UserGames_9, AssignFromStack_UserGames_9);


        }


        /// <summary>
        /// Stack layout on entry: __esp - 1 holds msg (the last argument pushed) and __esp - 2
        /// holds the instance. __ret points at the deepest consumed slot, because a void call
        /// leaves nothing behind and the frame collapses back to it.
        /// </summary>
        static StackObject* Log_0(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 2);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            System.Object @msg = (System.Object)typeof(System.Object).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            // Free releases the slot's entry in the managed object stack once the value has been
            // read. Both object slots are freed before the real call runs.
            __intp.Free(ptr_of_this_method);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 2);
            global::GlobalController instance_of_this_method = (global::GlobalController)typeof(global::GlobalController).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            instance_of_this_method.Log(@msg);
            // Returning __ret with nothing written to it tells the interpreter that two slots were
            // consumed and no value was pushed.
            return __ret;
        }

        /// <summary>
        /// The only argument here is the instance, at __esp - 1, so one slot is consumed.
        /// HideLoading_2 below uses the same one-slot shape.
        /// </summary>
        static StackObject* OnClickButton_1(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 1);
            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            global::GlobalController instance_of_this_method = (global::GlobalController)typeof(global::GlobalController).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            instance_of_this_method.OnClickButton();
            return __ret;
        }

        static StackObject* HideLoading_2(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 1);
            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            global::GlobalController instance_of_this_method = (global::GlobalController)typeof(global::GlobalController).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            instance_of_this_method.HideLoading();
            return __ret;
        }

        /// <summary>
        /// LoadSceneWithLoadingExtension is static, so the two consumed slots are both arguments
        /// and no instance is read. The callback is at __esp - 1 and sceneName below it at __esp -
        /// 2, which is the reverse of the order in which they are passed to the call.
        /// </summary>
        static StackObject* LoadSceneWithLoadingExtension_3(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 2);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            // The IsDelegate flag lets CheckCLRTypes turn a delegate object from interpreted code
            // into the Action<AsyncOperation> the CLR method expects, rather than just casting it.
            System.Action<UnityEngine.AsyncOperation> @transactionEndCallback = (System.Action<UnityEngine.AsyncOperation>)typeof(System.Action<UnityEngine.AsyncOperation>).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack), ILRuntime.CLR.Utils.Extensions.TypeFlags.IsDelegate);
            __intp.Free(ptr_of_this_method);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 2);
            System.String @sceneName = (System.String)typeof(System.String).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            global::GlobalController.LoadSceneWithLoadingExtension(@sceneName, @transactionEndCallback);
            return __ret;
        }

        /// <summary>
        /// Three slots are consumed: page at __esp - 1, gameIndex at __esp - 2 and the instance at
        /// __esp - 3. The int and uint arguments are read straight from the slot's inline Value
        /// field and are not freed; only the instance slot goes through Free.
        /// </summary>
        static StackObject* SetCahcePage_4(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 3);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            System.Int32 @page = ptr_of_this_method->Value;

            ptr_of_this_method = ILIntepreter.Minus(__esp, 2);
            // Value is an int, so the cast keeps the bit pattern: a stored -1 arrives as gameIndex
            // 4294967295.
            System.UInt32 @gameIndex = (System.UInt32)ptr_of_this_method->Value;

            ptr_of_this_method = ILIntepreter.Minus(__esp, 3);
            global::GlobalController instance_of_this_method = (global::GlobalController)typeof(global::GlobalController).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            instance_of_this_method.SetCahcePage(@gameIndex, @page);
            return __ret;
        }

        /// <summary>
        /// Two slots are consumed, the gameIndex argument and then the instance. The integer result
        /// is then written into the lowest of them.
        /// </summary>
        static StackObject* GetCahcePage_5(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 2);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            System.UInt32 @gameIndex = (System.UInt32)ptr_of_this_method->Value;

            ptr_of_this_method = ILIntepreter.Minus(__esp, 2);
            global::GlobalController instance_of_this_method = (global::GlobalController)typeof(global::GlobalController).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            var result_of_this_method = instance_of_this_method.GetCahcePage(@gameIndex);

            // The result goes into the slot at __ret, tagged as Integer, so the interpreter reads
            // it as an int-sized value. Returning __ret + 1 leaves the stack top just above that
            // one result slot.
            __ret->ObjectType = ObjectTypes.Integer;
            __ret->Value = result_of_this_method;
            return __ret + 1;
        }

        /// <summary>
        /// Same stack shape as GetCahcePage_5, but the result is an object reference and cannot be
        /// stored inline in the slot.
        /// </summary>
        static StackObject* GetCacheGameInfoIndexList_6(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 2);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            System.UInt32 @gameIndex = (System.UInt32)ptr_of_this_method->Value;

            ptr_of_this_method = ILIntepreter.Minus(__esp, 2);
            global::GlobalController instance_of_this_method = (global::GlobalController)typeof(global::GlobalController).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            var result_of_this_method = instance_of_this_method.GetCacheGameInfoIndexList(@gameIndex);

            // PushObject puts the reference into __mStack, points the __ret slot at it and returns
            // the new stack top above that slot.
            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }

        /// <summary>
        /// index is at __esp - 1 and gameIndex at __esp - 2. They are passed back in declaration
        /// order (gameIndex, index), so swapping the two reads would silently swap the arguments.
        /// </summary>
        static StackObject* SetCacheGameInfoIndex_7(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 3);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            System.UInt32 @index = (System.UInt32)ptr_of_this_method->Value;

            ptr_of_this_method = ILIntepreter.Minus(__esp, 2);
            System.UInt32 @gameIndex = (System.UInt32)ptr_of_this_method->Value;

            ptr_of_this_method = ILIntepreter.Minus(__esp, 3);
            global::GlobalController instance_of_this_method = (global::GlobalController)typeof(global::GlobalController).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            instance_of_this_method.SetCacheGameInfoIndex(@gameIndex, @index);
            return __ret;
        }


        /// <summary>
        /// Instance is static, so o is ignored and may be null.
        /// </summary>
        static object get_Instance_0(ref object o)
        {
            return global::GlobalController.Instance;
        }

        /// <summary>
        /// Pushes the static Instance value onto the interpreter stack at __ret and returns the
        /// stack top above it.
        /// </summary>
        static StackObject* CopyToStack_Instance_0(ref object o, ILIntepreter __intp, StackObject* __ret, IList<object> __mStack)
        {
            var result_of_this_method = global::GlobalController.Instance;
            object obj_result_of_this_method = result_of_this_method;
            // If the stored value is a cross-binding adaptor, its wrapped ILInstance is pushed
            // instead. Interpreted code then sees its own object rather than the CLR adaptor
            // around it.
            if (obj_result_of_this_method is CrossBindingAdaptorType)
            {
                return ILIntepreter.PushObject(__ret, __mStack, ((CrossBindingAdaptorType)obj_result_of_this_method).ILInstance);
            }
            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }

        /// <summary>
        /// The cast accepts null, clearing Instance. Any value that is not a GlobalController
        /// throws InvalidCastException.
        /// </summary>
        static void set_Instance_0(ref object o, object v)
        {
            global::GlobalController.Instance = (global::GlobalController)v;
        }

        /// <summary>
        /// Reads the object in the given slot, checks or converts it with CheckCLRTypes and stores
        /// it into the static field. The slot pointer is returned unchanged, without being freed or
        /// moved.
        /// </summary>
        static StackObject* AssignFromStack_Instance_0(ref object o, ILIntepreter __intp, StackObject* ptr_of_this_method, IList<object> __mStack)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            global::GlobalController.Instance = (global::GlobalController)typeof(global::GlobalController).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            return ptr_of_this_method;
        }

        /// <summary>
        /// o is the boxed target instance. A null o makes the field access throw
        /// NullReferenceException, and a target of another type throws InvalidCastException at the
        /// cast.
        /// </summary>
        static object get_GameInfo_1(ref object o)
        {
            return ((global::GlobalController)o).GameInfo;
        }

        /// <summary>
        /// The field value is always pushed as an object reference through PushObject, whatever it
        /// holds.
        /// </summary>
        static StackObject* CopyToStack_GameInfo_1(ref object o, ILIntepreter __intp, StackObject* __ret, IList<object> __mStack)
        {
            var result_of_this_method = ((global::GlobalController)o).GameInfo;
            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }

        /// <summary>
        /// o is taken by ref, but since GlobalController is cast and then mutated in place, the
        /// field change lands on the object o refers to.
        /// </summary>
        static void set_GameInfo_1(ref object o, object v)
        {
            ((global::GlobalController)o).GameInfo = (global::Scripts.Entity.GameInfo)v;
        }

        /// <summary>
        /// The slot value is converted by CheckCLRTypes before assignment, and the same slot
        /// pointer is returned. The UserProfile, ClinicInfo, UserInfo and GameGaborInfo pairs below
        /// follow the same pattern with their own entity types.
        /// </summary>
        static StackObject* AssignFromStack_GameInfo_1(ref object o, ILIntepreter __intp, StackObject* ptr_of_this_method, IList<object> __mStack)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            global::Scripts.Entity.GameInfo @GameInfo = (global::Scripts.Entity.GameInfo)typeof(global::Scripts.Entity.GameInfo).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            ((global::GlobalController)o).GameInfo = @GameInfo;
            return ptr_of_this_method;
        }

        static object get_UserProfile_2(ref object o)
        {
            return ((global::GlobalController)o).UserProfile;
        }

        static StackObject* CopyToStack_UserProfile_2(ref object o, ILIntepreter __intp, StackObject* __ret, IList<object> __mStack)
        {
            var result_of_this_method = ((global::GlobalController)o).UserProfile;
            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }

        static void set_UserProfile_2(ref object o, object v)
        {
            ((global::GlobalController)o).UserProfile = (global::Scripts.Entity.UserProfile)v;
        }

        static StackObject* AssignFromStack_UserProfile_2(ref object o, ILIntepreter __intp, StackObject* ptr_of_this_method, IList<object> __mStack)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            global::Scripts.Entity.UserProfile @UserProfile = (global::Scripts.Entity.UserProfile)typeof(global::Scripts.Entity.UserProfile).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            ((global::GlobalController)o).UserProfile = @UserProfile;
            return ptr_of_this_method;
        }

        static object get_ClinicInfo_3(ref object o)
        {
            return ((global::GlobalController)o).ClinicInfo;
        }

        static StackObject* CopyToStack_ClinicInfo_3(ref object o, ILIntepreter __intp, StackObject* __ret, IList<object> __mStack)
        {
            var result_of_this_method = ((global::GlobalController)o).ClinicInfo;
            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }

        static void set_ClinicInfo_3(ref object o, object v)
        {
            ((global::GlobalController)o).ClinicInfo = (global::Scripts.Entity.ClinicInfo)v;
        }

        static StackObject* AssignFromStack_ClinicInfo_3(ref object o, ILIntepreter __intp, StackObject* ptr_of_this_method, IList<object> __mStack)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            global::Scripts.Entity.ClinicInfo @ClinicInfo = (global::Scripts.Entity.ClinicInfo)typeof(global::Scripts.Entity.ClinicInfo).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            ((global::GlobalController)o).ClinicInfo = @ClinicInfo;
            return ptr_of_this_method;
        }

        /// <summary>
        /// Returns the stored Action as an object, which is null when no callback has been
        /// assigned.
        /// </summary>
        static object get_onTrainingExite_4(ref object o)
        {
            return ((global::GlobalController)o).onTrainingExite;
        }

        static StackObject* CopyToStack_onTrainingExite_4(ref object o, ILIntepreter __intp, StackObject* __ret, IList<object> __mStack)
        {
            var result_of_this_method = ((global::GlobalController)o).onTrainingExite;
            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }

        static void set_onTrainingExite_4(ref object o, object v)
        {
            ((global::GlobalController)o).onTrainingExite = (global::System.Action)v;
        }

        /// <summary>
        /// As with the scene-load callback, IsDelegate lets a delegate created in interpreted code
        /// be converted into a CLR System.Action before it is stored in the field.
        /// </summary>
        static StackObject* AssignFromStack_onTrainingExite_4(ref object o, ILIntepreter __intp, StackObject* ptr_of_this_method, IList<object> __mStack)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            global::System.Action @onTrainingExite = (global::System.Action)typeof(global::System.Action).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack), ILRuntime.CLR.Utils.Extensions.TypeFlags.IsDelegate);
            ((global::GlobalController)o).onTrainingExite = @onTrainingExite;
            return ptr_of_this_method;
        }

        static object get_UserInfo_5(ref object o)
        {
            return ((global::GlobalController)o).UserInfo;
        }

        static StackObject* CopyToStack_UserInfo_5(ref object o, ILIntepreter __intp, StackObject* __ret, IList<object> __mStack)
        {
            var result_of_this_method = ((global::GlobalController)o).UserInfo;
            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }

        static void set_UserInfo_5(ref object o, object v)
        {
            ((global::GlobalController)o).UserInfo = (global::Scripts.Entity.UserInfo)v;
        }

        static StackObject* AssignFromStack_UserInfo_5(ref object o, ILIntepreter __intp, StackObject* ptr_of_this_method, IList<object> __mStack)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            global::Scripts.Entity.UserInfo @UserInfo = (global::Scripts.Entity.UserInfo)typeof(global::Scripts.Entity.UserInfo).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            ((global::GlobalController)o).UserInfo = @UserInfo;
            return ptr_of_this_method;
        }

        static object get_GameGaborInfo_6(ref object o)
        {
            return ((global::GlobalController)o).GameGaborInfo;
        }

        static StackObject* CopyToStack_GameGaborInfo_6(ref object o, ILIntepreter __intp, StackObject* __ret, IList<object> __mStack)
        {
            var result_of_this_method = ((global::GlobalController)o).GameGaborInfo;
            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }

        static void set_GameGaborInfo_6(ref object o, object v)
        {
            ((global::GlobalController)o).GameGaborInfo = (global::Scripts.Entity.GaborData)v;
        }

        static StackObject* AssignFromStack_GameGaborInfo_6(ref object o, ILIntepreter __intp, StackObject* ptr_of_this_method, IList<object> __mStack)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            global::Scripts.Entity.GaborData @GameGaborInfo = (global::Scripts.Entity.GaborData)typeof(global::Scripts.Entity.GaborData).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            ((global::GlobalController)o).GameGaborInfo = @GameGaborInfo;
            return ptr_of_this_method;
        }

        static object get_GameGaborFilterInfo_7(ref object o)
        {
            return ((global::GlobalController)o).GameGaborFilterInfo;
        }

        static StackObject* CopyToStack_GameGaborFilterInfo_7(ref object o, ILIntepreter __intp, StackObject* __ret, IList<object> __mStack)
        {
            var result_of_this_method = ((global::GlobalController)o).GameGaborFilterInfo;
            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }

        /// <summary>
        /// GameGaborFilterInfo and GameGaborFilterArg are plain string fields, so their accessors
        /// only cast between object and string.
        /// </summary>
        static void set_GameGaborFilterInfo_7(ref object o, object v)
        {
            ((global::GlobalController)o).GameGaborFilterInfo = (System.String)v;
        }

        static StackObject* AssignFromStack_GameGaborFilterInfo_7(ref object o, ILIntepreter __intp, StackObject* ptr_of_this_method, IList<object> __mStack)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            System.String @GameGaborFilterInfo = (System.String)typeof(System.String).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            ((global::GlobalController)o).GameGaborFilterInfo = @GameGaborFilterInfo;
            return ptr_of_this_method;
        }

        static object get_GameGaborFilterArg_8(ref object o)
        {
            return ((global::GlobalController)o).GameGaborFilterArg;
        }

        static StackObject* CopyToStack_GameGaborFilterArg_8(ref object o, ILIntepreter __intp, StackObject* __ret, IList<object> __mStack)
        {
            var result_of_this_method = ((global::GlobalController)o).GameGaborFilterArg;
            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }

        static void set_GameGaborFilterArg_8(ref object o, object v)
        {
            ((global::GlobalController)o).GameGaborFilterArg = (System.String)v;
        }

        static StackObject* AssignFromStack_GameGaborFilterArg_8(ref object o, ILIntepreter __intp, StackObject* ptr_of_this_method, IList<object> __mStack)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            System.String @GameGaborFilterArg = (System.String)typeof(System.String).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            ((global::GlobalController)o).GameGaborFilterArg = @GameGaborFilterArg;
            return ptr_of_this_method;
        }

        static object get_UserGames_9(ref object o)
        {
            return ((global::GlobalController)o).UserGames;
        }

        static StackObject* CopyToStack_UserGames_9(ref object o, ILIntepreter __intp, StackObject* __ret, IList<object> __mStack)
        {
            var result_of_this_method = ((global::GlobalController)o).UserGames;
            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }

        /// <summary>
        /// Stores the list reference itself, so later changes made through either the host field or
        /// the interpreted reference act on the same List&lt;UserGame&gt;.
        /// </summary>
        static void set_UserGames_9(ref object o, object v)
        {
            ((global::GlobalController)o).UserGames = (System.Collections.Generic.List<global::Scripts.Entity.UserGame>)v;
        }

        /// <summary>
        /// A value that is not a List&lt;UserGame&gt; fails in CheckCLRTypes or at the cast before
        /// the field is touched, so the field keeps its previous list.
        /// </summary>
        static StackObject* AssignFromStack_UserGames_9(ref object o, ILIntepreter __intp, StackObject* ptr_of_this_method, IList<object> __mStack)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            System.Collections.Generic.List<global::Scripts.Entity.UserGame> @UserGames = (System.Collections.Generic.List<global::Scripts.Entity.UserGame>)typeof(System.Collections.Generic.List<global::Scripts.Entity.UserGame>).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            ((global::GlobalController)o).UserGames = @UserGames;
            return ptr_of_this_method;
        }


    }
}
