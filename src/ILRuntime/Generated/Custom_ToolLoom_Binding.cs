/*
 * Sends interpreted calls to ToolLoom.QueueOnMainThread(Action) to a hand-written wrapper instead
 * of the interpreter's default call path. Register finds the static overload that takes exactly
 * one Action and maps it to QueueOnMainThread_0. The wrapper pops that argument off the
 * interpreter stack and calls the real method.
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
    unsafe class Custom_ToolLoom_Binding
    {
        public static void Register(ILRuntime.Runtime.Enviorment.AppDomain app)
        {
            // DeclaredOnly limits the lookup to members declared on ToolLoom itself.
            BindingFlags flag = BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly;
            MethodBase method;
            Type[] args;
            Type type = typeof(Custom.ToolLoom);

            args = new Type[] { typeof(System.Action) };
            method = type.GetMethod("QueueOnMainThread", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, QueueOnMainThread_0);
        }

        static StackObject* QueueOnMainThread_0(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            // The one argument is at esp-1, and the method returns void, so the return slot reuses
            // it: with esp at 10, the argument is at 9 and 9 is returned.
            StackObject* __ret = ILIntepreter.Minus(__esp, 1);
            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            // The IsDelegate flag makes the stack value go through delegate conversion before the
            // cast to Action.
            System.Action @action = (System.Action)typeof(System.Action).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack), ILRuntime.CLR.Utils.Extensions.TypeFlags.IsDelegate);
            // The slot is freed before the call because the local already holds the reference.
            __intp.Free(ptr_of_this_method);

            Custom.ToolLoom.QueueOnMainThread(action);
            return __ret;
        }
    }
}
