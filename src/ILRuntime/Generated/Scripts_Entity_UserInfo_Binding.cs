/*
 * Gives interpreted script code direct access to three getters of a host user object. Register
 * binds each parameterless getter to a static handler. Each handler takes the instance from the
 * top stack slot, frees that slot and writes the property value back into it. The name comes back
 * as an object reference, and the two ids come back as inline integers.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

using ILRuntime.CLR.Method;
using ILRuntime.CLR.Utils;
using ILRuntime.Runtime.Intepreter;
using ILRuntime.Runtime.Stack;

namespace ILRuntime.Runtime.Generated
{
    class Scripts_Entity_UserInfo_Binding
    {
        /// <summary>
        /// Has to be called on the domain before scripts use these getters, or the redirections are
        /// not in place.
        /// </summary>
        public unsafe static void Register(ILRuntime.Runtime.Enviorment.AppDomain app)
        {
            BindingFlags flag = System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.DeclaredOnly;
            System.Reflection.MethodBase method;
            System.Type[] args;
            System.Type type = typeof(Scripts.Entity.UserInfo);
            // The empty type list selects the parameterless getter overload.
            args = new System.Type[]{};
            method = type.GetMethod("get_szName", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, get_szName_0);
            args = new System.Type[]{};
            method = type.GetMethod("get_faceid", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, get_faceid_1);
            args = new System.Type[]{};
            method = type.GetMethod("get_userid", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, get_userid_2);
        }

        static unsafe ILRuntime.Runtime.Stack.StackObject* get_szName_0(ILRuntime.Runtime.Intepreter.ILIntepreter __intp, ILRuntime.Runtime.Stack.StackObject* __esp, IList<object> __mStack, ILRuntime.CLR.Method.CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            ILRuntime.Runtime.Stack.StackObject* ptr_of_this_method;
            // The instance's slot doubles as the result slot, so stack depth is unchanged after
            // the call.
            ILRuntime.Runtime.Stack.StackObject* __ret = ILIntepreter.Minus(__esp, 1);


            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            Scripts.Entity.UserInfo instance_of_this_method = (Scripts.Entity.UserInfo)typeof(Scripts.Entity.UserInfo).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            // Freed only after the instance is copied out, because the same slot is overwritten
            // with the result below.
            __intp.Free(ptr_of_this_method);

            var result_of_this_method = instance_of_this_method.szName;

            // The name is a reference type, so it goes through the managed object list, not into
            // the slot's integer field.
            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }

        static unsafe ILRuntime.Runtime.Stack.StackObject* get_faceid_1(ILRuntime.Runtime.Intepreter.ILIntepreter __intp, ILRuntime.Runtime.Stack.StackObject* __esp, IList<object> __mStack, ILRuntime.CLR.Method.CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            ILRuntime.Runtime.Stack.StackObject* ptr_of_this_method;
            ILRuntime.Runtime.Stack.StackObject* __ret = ILIntepreter.Minus(__esp, 1);


            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            Scripts.Entity.UserInfo instance_of_this_method = (Scripts.Entity.UserInfo)typeof(Scripts.Entity.UserInfo).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            var result_of_this_method = instance_of_this_method.faceid;

            __ret->ObjectType = ILRuntime.Runtime.Stack.ObjectTypes.Integer;
            // The cast forces the property value into the slot's integer field, and the Integer
            // tag tells the interpreter how to read it back.
            __ret->Value = (int)result_of_this_method;
            return __ret + 1;
        }

        static unsafe ILRuntime.Runtime.Stack.StackObject* get_userid_2(ILRuntime.Runtime.Intepreter.ILIntepreter __intp, ILRuntime.Runtime.Stack.StackObject* __esp, IList<object> __mStack, ILRuntime.CLR.Method.CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            ILRuntime.Runtime.Stack.StackObject* ptr_of_this_method;
            ILRuntime.Runtime.Stack.StackObject* __ret = ILIntepreter.Minus(__esp, 1);


            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            Scripts.Entity.UserInfo instance_of_this_method = (Scripts.Entity.UserInfo)typeof(Scripts.Entity.UserInfo).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            var result_of_this_method = instance_of_this_method.userid;

            __ret->ObjectType = ILRuntime.Runtime.Stack.ObjectTypes.Integer;
            // Same inline integer return as get_faceid_1. The returned pointer is one past the
            // result slot.
            __ret->Value = (int)result_of_this_method;
            return __ret + 1;
        }



    }
}
