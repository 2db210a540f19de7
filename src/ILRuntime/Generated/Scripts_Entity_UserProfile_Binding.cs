/*
 * Lets the ILRuntime interpreter read ten properties of Scripts.Entity.UserProfile by calling
 * static stubs directly instead of going through reflection. Register must run against the
 * AppDomain before interpreted code calls these getters. It finds each getter by its accessor name
 * with an empty parameter list and maps that getter to one stub. Every stub takes the UserProfile
 * instance from the one stack slot just under the stack pointer, frees that slot, reads the
 * property and writes the result into the same slot, so the stack depth stays the same. Nine
 * results are stored inline as Integer slots, and szName is pushed as an object reference.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using ILRuntime.CLR.Utils;
using ILRuntime.Runtime.Enviorment;
using ILRuntime.Runtime.Intepreter;
using ILRuntime.Runtime.Stack;
using Scripts.Entity;

namespace ILRuntime.Runtime.Generated
{
    unsafe class Scripts_Entity_UserProfile_Binding
    {
        /// <summary>
        /// Maps each getter to its stub; the number at the end of each stub name only keeps the
        /// names distinct.
        /// </summary>
        public static void Register(ILRuntime.Runtime.Enviorment.AppDomain app)
        {
            // DeclaredOnly limits the lookup to members declared on UserProfile itself, so a
            // getter inherited from a base type would not be found.
            BindingFlags flag = (BindingFlags)(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly);
            MethodBase method;
            Type[] args;
            Type type = typeof(Scripts.Entity.UserProfile);

            // An empty argument array picks the parameterless overload, which is the only
            // signature a property getter has.
            args = new Type[] { };
            // Property getters are looked up by their accessor names, which are get_ followed by
            // the property name.
            method = type.GetMethod("get_lflickerFrequency", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, get_lflickerFrequency_0);
            args = new Type[] { };
            method = type.GetMethod("get_rflickerFrequency", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, get_rflickerFrequency_1);
            args = new Type[] { };
            method = type.GetMethod("get_lspatialFrequency", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, get_lspatialFrequency_2);
            args = new Type[] { };
            method = type.GetMethod("get_rspatialFrequency", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, get_rspatialFrequency_3);
            args = new Type[] { };
            method = type.GetMethod("get_isflash", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, get_isflash_4);
            args = new Type[] { };
            method = type.GetMethod("get_tflickerfrequency", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, get_tflickerfrequency_5);
            args = new Type[] { };
            method = type.GetMethod("get_inhibitionarg", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, get_inhibitionarg_6);
            args = new Type[] { };
            method = type.GetMethod("get_isstimulback", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, get_isstimulback_7);
            args = new Type[] { };
            method = type.GetMethod("get_szName", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, get_szName_8);
            args = new Type[] { };
            method = type.GetMethod("get_userid", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, get_userid_9);
        }

        /// <summary>
        /// Stub for lflickerFrequency; the integer stubs below repeat these steps and differ only
        /// in which property they read.
        /// </summary>
        static StackObject* get_lflickerFrequency_0(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, ILRuntime.CLR.Method.CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            // The result slot is the same slot that holds the instance: if the instance sits at
            // slot k, __esp is k+1 and __ret is k, and the return value k+1 leaves the stack as
            // deep as before the call.
            StackObject* __ret = ILIntepreter.Minus(__esp, 1);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            // ToObject turns the slot into a managed object, resolving references through
            // __mStack, and CheckCLRTypes adapts that object to the CLR type before the cast.
            Scripts.Entity.UserProfile instance_of_this_method = (Scripts.Entity.UserProfile)typeof(Scripts.Entity.UserProfile).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            // The instance slot is freed before the result is written, because __ret points at
            // this same slot.
            __intp.Free(ptr_of_this_method);

            var result_of_this_method = instance_of_this_method.lflickerFrequency;
            // The value is stored inline in the slot as a 32-bit int, so the property's value must
            // fit in an int.
            __ret->ObjectType = ObjectTypes.Integer;
            __ret->Value = (int)result_of_this_method;
            // Returning one past __ret makes the single result the new top of the stack.
            return __ret + 1;
        }

        static StackObject* get_rflickerFrequency_1(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, ILRuntime.CLR.Method.CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 1);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            Scripts.Entity.UserProfile instance_of_this_method = (Scripts.Entity.UserProfile)typeof(Scripts.Entity.UserProfile).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            // Same steps as lflickerFrequency: the result overwrites the freed instance slot as an
            // Integer.
            var result_of_this_method = instance_of_this_method.rflickerFrequency;
            __ret->ObjectType = ObjectTypes.Integer;
            __ret->Value = (int)result_of_this_method;
            return __ret + 1;
        }

        static StackObject* get_lspatialFrequency_2(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, ILRuntime.CLR.Method.CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 1);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            Scripts.Entity.UserProfile instance_of_this_method = (Scripts.Entity.UserProfile)typeof(Scripts.Entity.UserProfile).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            // Read once and cast to int, then stored inline like the other frequency values.
            var result_of_this_method = instance_of_this_method.lspatialFrequency;
            __ret->ObjectType = ObjectTypes.Integer;
            __ret->Value = (int)result_of_this_method;
            return __ret + 1;
        }

        static StackObject* get_rspatialFrequency_3(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, ILRuntime.CLR.Method.CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 1);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            Scripts.Entity.UserProfile instance_of_this_method = (Scripts.Entity.UserProfile)typeof(Scripts.Entity.UserProfile).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            // Same single-slot exchange: one instance popped, one Integer pushed.
            var result_of_this_method = instance_of_this_method.rspatialFrequency;
            __ret->ObjectType = ObjectTypes.Integer;
            __ret->Value = (int)result_of_this_method;
            return __ret + 1;
        }

        static StackObject* get_isflash_4(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, ILRuntime.CLR.Method.CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 1);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            Scripts.Entity.UserProfile instance_of_this_method = (Scripts.Entity.UserProfile)typeof(Scripts.Entity.UserProfile).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            // isflash is cast to int and returned as an Integer slot, the same way as the
            // frequency values.
            var result_of_this_method = instance_of_this_method.isflash;
            __ret->ObjectType = ObjectTypes.Integer;
            __ret->Value = (int)result_of_this_method;
            return __ret + 1;
        }

        static StackObject* get_tflickerfrequency_5(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, ILRuntime.CLR.Method.CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 1);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            Scripts.Entity.UserProfile instance_of_this_method = (Scripts.Entity.UserProfile)typeof(Scripts.Entity.UserProfile).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            // tflickerfrequency goes through the same int cast and Integer slot.
            var result_of_this_method = instance_of_this_method.tflickerfrequency;
            __ret->ObjectType = ObjectTypes.Integer;
            __ret->Value = (int)result_of_this_method;
            return __ret + 1;
        }

        static StackObject* get_inhibitionarg_6(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, ILRuntime.CLR.Method.CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 1);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            Scripts.Entity.UserProfile instance_of_this_method = (Scripts.Entity.UserProfile)typeof(Scripts.Entity.UserProfile).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            // inhibitionarg is returned inline as an Integer, like the other numeric getters.
            var result_of_this_method = instance_of_this_method.inhibitionarg;
            __ret->ObjectType = ObjectTypes.Integer;
            __ret->Value = (int)result_of_this_method;
            return __ret + 1;
        }

        static StackObject* get_isstimulback_7(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, ILRuntime.CLR.Method.CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 1);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            Scripts.Entity.UserProfile instance_of_this_method = (Scripts.Entity.UserProfile)typeof(Scripts.Entity.UserProfile).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            // isstimulback is also cast to int and stored inline.
            var result_of_this_method = instance_of_this_method.isstimulback;
            __ret->ObjectType = ObjectTypes.Integer;
            __ret->Value = (int)result_of_this_method;
            return __ret + 1;
        }

        static StackObject* get_szName_8(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, ILRuntime.CLR.Method.CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 1);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            Scripts.Entity.UserProfile instance_of_this_method = (Scripts.Entity.UserProfile)typeof(Scripts.Entity.UserProfile).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            // szName is the only reference result here, so it is not stored inline; PushObject
            // records it through __mStack at __ret and returns the new stack top.
            var result_of_this_method = instance_of_this_method.szName;
            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }

        static StackObject* get_userid_9(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, ILRuntime.CLR.Method.CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 1);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            Scripts.Entity.UserProfile instance_of_this_method = (Scripts.Entity.UserProfile)typeof(Scripts.Entity.UserProfile).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            // userid is cast to int and returned in the same way as the other Integer results.
            var result_of_this_method = instance_of_this_method.userid;
            __ret->ObjectType = ObjectTypes.Integer;
            __ret->Value = (int)result_of_this_method;
            return __ret + 1;
        }
    }
}
