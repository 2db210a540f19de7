/*
 * Lets interpreted scripts read the two uint properties tongshishi and ronghe of ClinicInfo
 * without reflection. Register looks up each public parameterless getter and registers it with the
 * AppDomain as a redirection, so an interpreted call to that getter runs the matching static
 * method here instead. Each handler takes the instance from the interpreter stack, reads the value
 * and writes it back onto the same stack.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using ILRuntime.CLR.Method;
using ILRuntime.CLR.Utils;
using ILRuntime.Runtime.Enviorment;
using ILRuntime.Runtime.Intepreter;
using ILRuntime.Runtime.Stack;
using Scripts.Entity;
using AppDomain = ILRuntime.Runtime.Enviorment.AppDomain;

namespace ILRuntime.Runtime.Generated
{
    using Extensions = ILRuntime.CLR.Utils.Extensions;
    internal class Scripts_Entity_ClinicInfo_Binding
    {
        public static unsafe void Register(AppDomain app)
        {
            // DeclaredOnly limits the lookup to members declared on ClinicInfo itself, so
            // inherited getters are not matched.
            BindingFlags flag = BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly;
            MethodBase method;
            Type[] args;
            Type type = typeof(ClinicInfo);

            args = new Type[] { };
            // The empty argument array selects the getter overload with no parameters.
            method = type.GetMethod("get_tongshishi", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, get_tongshishi_0);

            args = new Type[] { };
            method = type.GetMethod("get_ronghe", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, get_ronghe_1);
        }

        private static unsafe StackObject* get_tongshishi_0(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            AppDomain domain = __intp.AppDomain;
            // The result overwrites the slot that held the instance argument, so the call consumes
            // one slot and produces one.
            StackObject* __ret = ILIntepreter.Minus(__esp, 1);

            StackObject* ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            ClinicInfo instance = (ClinicInfo)typeof(ClinicInfo).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, domain, __mStack), Extensions.TypeFlags.Default);
            // The slot is released before it is reused for the return value.
            __intp.Free(ptr_of_this_method);

            uint result = instance.tongshishi;

            __ret->ObjectType = ObjectTypes.Integer;
            // The uint is stored as its int bit pattern, for example 4294967295 becomes -1 in the
            // slot.
            __ret->Value = (int)result;
            // Pointing one past the result makes that slot the new top of the interpreter stack.
            return __ret + 1;
        }

        private static unsafe StackObject* get_ronghe_1(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            AppDomain domain = __intp.AppDomain;
            StackObject* __ret = ILIntepreter.Minus(__esp, 1);

            StackObject* ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            ClinicInfo instance = (ClinicInfo)typeof(ClinicInfo).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, domain, __mStack), Extensions.TypeFlags.Default);
            __intp.Free(ptr_of_this_method);

            uint result = instance.ronghe;

            __ret->ObjectType = ObjectTypes.Integer;
            __ret->Value = (int)result;
            return __ret + 1;
        }
    }
}
