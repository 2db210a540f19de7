/*
 * Lets interpreted code build Scripts.NetWork.NetAction from an int and an Action<string> through
 * a direct stub instead of reflection. Register binds the constructor with exactly those parameter
 * types to Ctor_0, which pops both arguments and pushes the new object.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using ILRuntime.CLR.Utils;
using ILRuntime.Runtime.Enviorment;
using ILRuntime.Runtime.Intepreter;
using ILRuntime.Runtime.Stack;
using Scripts.NetWork;

namespace ILRuntime.Runtime.Generated
{
    unsafe class Scripts_NetWork_NetAction_Binding
    {
        public static void Register(ILRuntime.Runtime.Enviorment.AppDomain app)
        {
            BindingFlags flag = (BindingFlags)(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly);
            MethodBase method;
            Type[] args;
            Type type = typeof(Scripts.NetWork.NetAction);

            args = new Type[] { typeof(System.Int32), typeof(System.Action<System.String>) };
            method = type.GetConstructor(flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, Ctor_0);
        }

        static StackObject* Ctor_0(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, ILRuntime.CLR.Method.CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            // Arguments are pushed in order, so netId is two slots down and callback is one slot
            // down; the new object replaces netId's slot, which turns two stack entries into one.
            StackObject* __ret = ILIntepreter.Minus(__esp, 2);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            // The IsDelegate flag tells CheckCLRTypes to convert a delegate that comes from
            // interpreted code into the CLR Action<string>.
            System.Action<System.String> @callback = (System.Action<System.String>)typeof(System.Action<System.String>).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack), ILRuntime.CLR.Utils.Extensions.TypeFlags.IsDelegate);
            __intp.Free(ptr_of_this_method);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 2);
            // netId is read straight from the slot's inline Value, so this slot is not freed.
            System.Int32 @netId = ptr_of_this_method->Value;

            var result_of_this_method = new Scripts.NetWork.NetAction(@netId, @callback);
            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }
    }
}
