/*
 * Exposes StreamTool's constructor, its Buffer, Out and In getters, its Position setter and its
 * Clear and Dispose methods to interpreted scripts as native redirections. Register resolves each
 * member by its exact parameter list and gives the AppDomain a handler for it. Each handler
 * follows the same pattern. It finds the arguments below __esp and reads an int straight from its
 * slot or converts the StreamTool reference. It then frees the object slot and calls the real
 * member. Any result is pushed into the lowest argument slot, and the handler returns the new
 * stack top.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using ILRuntime.CLR.Utils;
using ILRuntime.Runtime.Enviorment;
using ILRuntime.Runtime.Intepreter;
using ILRuntime.Runtime.Stack;
namespace ILRuntime.Runtime.Generated
{
    unsafe class AllCommon_Scripts_IO_StreamTool_Binding
    {
        public static void Register(ILRuntime.Runtime.Enviorment.AppDomain app)
        {
            // DeclaredOnly limits lookups to members declared on StreamTool itself, so a getter or
            // Dispose inherited from a base type is not found by these calls.
            BindingFlags flag = BindingFlags.Public | BindingFlags.Static | BindingFlags.Instance | BindingFlags.DeclaredOnly;
            MethodBase method;
            Type[] args;
            Type type = typeof(global::AllCommon.Scripts.IO.StreamTool);
            // Each lookup matches the exact parameter list, so Clear and Dispose are bound only in
            // their parameterless form and set_Position only with a single Int32.
            args = new Type[0];
            // Properties are bound through accessor names such as get_Buffer, which is how
            // property reads in script reach these handlers.
            method = type.GetMethod("get_Buffer", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, get_Buffer_0);
            args = new Type[0];
            method = type.GetMethod("Clear", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, Clear_1);
            args = new Type[0];
            method = type.GetMethod("Dispose", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, Dispose_2);
            args = new Type[0];
            method = type.GetMethod("get_Out", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, get_Out_3);
            args = new Type[0];
            method = type.GetMethod("get_In", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, get_In_4);
            args = new Type[]{typeof(System.Int32)};
            method = type.GetMethod("set_Position", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, set_Position_5);
            args = new Type[]{typeof(System.Int32)};
            // Constructors are looked up by parameter list alone; the StreamTool(int) constructor
            // is bound to Ctor_0.
            method = type.GetConstructor(flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, Ctor_0);
        }
        private static StackObject* get_Buffer_0(ILRuntime.Runtime.Intepreter.ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, ILRuntime.CLR.Method.CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain appdomain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* ptr_of_this_method2 = ILIntepreter.Minus(__esp, 1);
            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            // CheckCLRTypes converts the stack value to the CLR type before the cast. The slot is
            // freed once the object has been read out, since the result reuses that slot.
            global::AllCommon.Scripts.IO.StreamTool @this = (global::AllCommon.Scripts.IO.StreamTool)typeof(global::AllCommon.Scripts.IO.StreamTool).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, appdomain, __mStack));
            __intp.Free(ptr_of_this_method);
            System.IO.Stream result_of_this_method = @this.Buffer;
            object obj = result_of_this_method;
            // If Buffer holds an adaptor for a Stream subclass written in script, the script gets
            // back its own ILInstance rather than the wrapper.
            bool isAdaptor = obj is CrossBindingAdaptorType;
            StackObject* result;
            if (isAdaptor)
            {
                result = ILIntepreter.PushObject(ptr_of_this_method2, __mStack, ((CrossBindingAdaptorType)obj).ILInstance);
            }
            else
            {
                result = ILIntepreter.PushObject(ptr_of_this_method2, __mStack, result_of_this_method);
            }
            return result;
        }
        private static StackObject* Clear_1(ILRuntime.Runtime.Intepreter.ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, ILRuntime.CLR.Method.CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain appdomain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* ptr_of_this_method2 = ILIntepreter.Minus(__esp, 1);
            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            global::AllCommon.Scripts.IO.StreamTool @this = (global::AllCommon.Scripts.IO.StreamTool)typeof(global::AllCommon.Scripts.IO.StreamTool).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, appdomain, __mStack));
            __intp.Free(ptr_of_this_method);
            // Clear returns a StreamTool, which is pushed back as the call's value into the slot
            // that held this.
            global::AllCommon.Scripts.IO.StreamTool result_of_this_method = @this.Clear();
            object obj = result_of_this_method;
            bool isAdaptor = obj is CrossBindingAdaptorType;
            StackObject* result;
            if (isAdaptor)
            {
                result = ILIntepreter.PushObject(ptr_of_this_method2, __mStack, ((CrossBindingAdaptorType)obj).ILInstance);
            }
            else
            {
                result = ILIntepreter.PushObject(ptr_of_this_method2, __mStack, result_of_this_method);
            }
            return result;
        }
        private static StackObject* Dispose_2(ILRuntime.Runtime.Intepreter.ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, ILRuntime.CLR.Method.CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain appdomain = __intp.AppDomain;
            // Dispose returns nothing: the handler pops this and returns the slot it occupied as
            // the new top, so no value is left behind.
            StackObject* ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            StackObject* ptr_of_this_method2;
            ptr_of_this_method2 = ILIntepreter.Minus(__esp, 1);
            global::AllCommon.Scripts.IO.StreamTool @this = (global::AllCommon.Scripts.IO.StreamTool)typeof(global::AllCommon.Scripts.IO.StreamTool).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method2, appdomain, __mStack));
            __intp.Free(ptr_of_this_method2);
            // @this was read out before its slot was freed, so Dispose runs on the held reference.
            @this.Dispose();
            return ptr_of_this_method;
        }
        private static StackObject* get_Out_3(ILRuntime.Runtime.Intepreter.ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, ILRuntime.CLR.Method.CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain appdomain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* ptr_of_this_method2 = ILIntepreter.Minus(__esp, 1);
            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            global::AllCommon.Scripts.IO.StreamTool @this = (global::AllCommon.Scripts.IO.StreamTool)typeof(global::AllCommon.Scripts.IO.StreamTool).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, appdomain, __mStack));
            __intp.Free(ptr_of_this_method);
            // Out is a BinaryWriter; the adaptor branch is taken only when the returned object is
            // a cross-binding adaptor.
            System.IO.BinaryWriter result_of_this_method = @this.Out;
            object obj = result_of_this_method;
            bool isAdaptor = obj is CrossBindingAdaptorType;
            StackObject* result;
            if (isAdaptor)
            {
                result = ILIntepreter.PushObject(ptr_of_this_method2, __mStack, ((CrossBindingAdaptorType)obj).ILInstance);
            }
            else
            {
                result = ILIntepreter.PushObject(ptr_of_this_method2, __mStack, result_of_this_method);
            }
            return result;
        }
        private static StackObject* get_In_4(ILRuntime.Runtime.Intepreter.ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, ILRuntime.CLR.Method.CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain appdomain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* ptr_of_this_method2 = ILIntepreter.Minus(__esp, 1);
            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            global::AllCommon.Scripts.IO.StreamTool @this = (global::AllCommon.Scripts.IO.StreamTool)typeof(global::AllCommon.Scripts.IO.StreamTool).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, appdomain, __mStack));
            __intp.Free(ptr_of_this_method);
            // Same pattern as get_Out: one slot in, and the BinaryReader from In goes out through
            // that same slot.
            System.IO.BinaryReader result_of_this_method = @this.In;
            object obj = result_of_this_method;
            bool isAdaptor = obj is CrossBindingAdaptorType;
            StackObject* result;
            if (isAdaptor)
            {
                result = ILIntepreter.PushObject(ptr_of_this_method2, __mStack, ((CrossBindingAdaptorType)obj).ILInstance);
            }
            else
            {
                result = ILIntepreter.PushObject(ptr_of_this_method2, __mStack, result_of_this_method);
            }
            return result;
        }
        private static StackObject* set_Position_5(ILRuntime.Runtime.Intepreter.ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, ILRuntime.CLR.Method.CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain appdomain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            // Arguments sit in push order, with this at __esp-2 and the int at __esp-1. For
            // example, with __esp at slot 10 the value is read from slot 9 and this from slot 8.
            // Slot 8 is returned as the new top, which pops both and pushes nothing.
            StackObject* ptr_of_this_method2 = ILIntepreter.Minus(__esp, 2);
            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            // An int lives inline in the slot's Value field, so it is read directly and needs no
            // Free, unlike the object slot for this.
            int value = ptr_of_this_method->Value;
            ptr_of_this_method = ILIntepreter.Minus(__esp, 2);
            global::AllCommon.Scripts.IO.StreamTool @this = (global::AllCommon.Scripts.IO.StreamTool)typeof(global::AllCommon.Scripts.IO.StreamTool).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, appdomain, __mStack));
            __intp.Free(ptr_of_this_method);
            @this.Position = value;
            return ptr_of_this_method2;
        }
        private static StackObject* Ctor_0(ILRuntime.Runtime.Intepreter.ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, ILRuntime.CLR.Method.CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain appdomain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            // The only argument is the int count, read inline. The new StreamTool is pushed into
            // that argument slot, so the returned pointer leaves exactly the new object on the
            // stack.
            int _count = ptr_of_this_method->Value;
            var result_of_this_method = new global::AllCommon.Scripts.IO.StreamTool(_count);
            return ILIntepreter.PushObject(ptr_of_this_method, __mStack, result_of_this_method);
        }
    }
}
