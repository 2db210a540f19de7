/*
 * Exposes six public fields and the parameterless constructor of GaborData to interpreted scripts
 * through ILRuntime. Register gives each field two access paths. One is a getter and setter that
 * work on boxed objects. The other is a CopyToStack and AssignFromStack pair that moves the value
 * directly between the field and an interpreter stack slot. The two floats and the int are written
 * into the slot's Value with a type tag, while the string and the two lists travel as references
 * held in the managed stack list. Ctor_0 takes the place of interpreted construction with a direct
 * new.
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
    internal partial class Scripts_Entity_GaborData_Binding
    {
        public static unsafe void Register(AppDomain app)
        {
            // Instance is needed because all six fields are instance members, and DeclaredOnly
            // keeps inherited members out of the lookup.
            BindingFlags flag = BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly;
            MethodBase method;
            FieldInfo field;
            Type[] args;
            Type type = typeof(GaborData);

            // With these flags, GetField finds FiveCMPixel only as a public field declared on
            // GaborData itself.
            field = type.GetField("FiveCMPixel", flag);
            app.RegisterCLRFieldGetter(field, get_FiveCMPixel_0);
            app.RegisterCLRFieldSetter(field, set_FiveCMPixel_0);
            // Registers the stack-level pair alongside the boxed getter and setter, so the
            // interpreter can read and write the float without boxing it.
            app.RegisterCLRFieldBinding(field, CopyToStack_FiveCMPixel_0, AssignFromStack_FiveCMPixel_0);

            field = type.GetField("TenCMPixel", flag);
            app.RegisterCLRFieldGetter(field, get_TenCMPixel_1);
            app.RegisterCLRFieldSetter(field, set_TenCMPixel_1);
            app.RegisterCLRFieldBinding(field, CopyToStack_TenCMPixel_1, AssignFromStack_TenCMPixel_1);

            field = type.GetField("NMT", flag);
            app.RegisterCLRFieldGetter(field, get_NMT_2);
            app.RegisterCLRFieldSetter(field, set_NMT_2);
            app.RegisterCLRFieldBinding(field, CopyToStack_NMT_2, AssignFromStack_NMT_2);

            field = type.GetField("PPI", flag);
            app.RegisterCLRFieldGetter(field, get_PPI_3);
            app.RegisterCLRFieldSetter(field, set_PPI_3);
            app.RegisterCLRFieldBinding(field, CopyToStack_PPI_3, AssignFromStack_PPI_3);

            field = type.GetField("GrayStringList", flag);
            app.RegisterCLRFieldGetter(field, get_GrayStringList_4);
            app.RegisterCLRFieldSetter(field, set_GrayStringList_4);
            app.RegisterCLRFieldBinding(field, CopyToStack_GrayStringList_4, AssignFromStack_GrayStringList_4);

            field = type.GetField("WhiteStringList", flag);
            app.RegisterCLRFieldGetter(field, get_WhiteStringList_5);
            app.RegisterCLRFieldSetter(field, set_WhiteStringList_5);
            app.RegisterCLRFieldBinding(field, CopyToStack_WhiteStringList_5, AssignFromStack_WhiteStringList_5);

            args = new Type[] { };
            // An empty argument array selects only the parameterless constructor.
            method = type.GetConstructor(flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, Ctor_0);
        }

        /// <summary>
        /// Returns the float boxed as object, the form the getter and setter path works with.
        /// </summary>
        private static object get_FiveCMPixel_0(ref object o)
        {
            return ((GaborData)o).FiveCMPixel;
        }

        /// <summary>
        /// The unboxing cast accepts only a boxed float, so a boxed int 5 or double 5.0 throws
        /// InvalidCastException.
        /// </summary>
        private static void set_FiveCMPixel_0(ref object o, object v)
        {
            ((GaborData)o).FiveCMPixel = (float)v;
        }

        private static unsafe StackObject* CopyToStack_FiveCMPixel_0(ref object o, ILIntepreter __intp, StackObject* __ret, IList<object> __mStack)
        {
            // Value is an integer field, so the float's bits are copied into it through a pointer
            // cast, and the slot is tagged Float so those bits are read back as a float.
            float result = ((GaborData)o).FiveCMPixel;
            __ret->ObjectType = ObjectTypes.Float;
            *(float*)&__ret->Value = result;
            return __ret + 1;
        }

        /// <summary>
        /// Reads the slot in place and returns the same pointer, so this method does not move the
        /// stack.
        /// </summary>
        private static unsafe StackObject* AssignFromStack_FiveCMPixel_0(ref object o, ILIntepreter __intp, StackObject* ptr_of_this_method, IList<object> __mStack)
        {
            // Reinterprets the slot's integer bits as a float, reversing the write in CopyToStack.
            float value = *(float*)&ptr_of_this_method->Value;
            ((GaborData)o).FiveCMPixel = value;
            return ptr_of_this_method;
        }

        private static object get_TenCMPixel_1(ref object o)
        {
            return ((GaborData)o).TenCMPixel;
        }

        private static void set_TenCMPixel_1(ref object o, object v)
        {
            ((GaborData)o).TenCMPixel = (float)v;
        }

        private static unsafe StackObject* CopyToStack_TenCMPixel_1(ref object o, ILIntepreter __intp, StackObject* __ret, IList<object> __mStack)
        {
            float result = ((GaborData)o).TenCMPixel;
            __ret->ObjectType = ObjectTypes.Float;
            *(float*)&__ret->Value = result;
            return __ret + 1;
        }

        private static unsafe StackObject* AssignFromStack_TenCMPixel_1(ref object o, ILIntepreter __intp, StackObject* ptr_of_this_method, IList<object> __mStack)
        {
            float value = *(float*)&ptr_of_this_method->Value;
            ((GaborData)o).TenCMPixel = value;
            return ptr_of_this_method;
        }

        private static object get_NMT_2(ref object o)
        {
            return ((GaborData)o).NMT;
        }

        private static unsafe StackObject* CopyToStack_NMT_2(ref object o, ILIntepreter __intp, StackObject* __ret, IList<object> __mStack)
        {
            // A string is a reference, so it goes into the managed stack list and the slot records
            // only its position there.
            string result = ((GaborData)o).NMT;
            return ILIntepreter.PushObject(__ret, __mStack, result, false);
        }

        private static void set_NMT_2(ref object o, object v)
        {
            ((GaborData)o).NMT = (string)v;
        }

        private static unsafe StackObject* AssignFromStack_NMT_2(ref object o, ILIntepreter __intp, StackObject* ptr_of_this_method, IList<object> __mStack)
        {
            AppDomain domain = __intp.AppDomain;
            // Fetches the referenced object from the managed stack list and converts it to a CLR
            // string before assigning it.
            string value = (string)typeof(string).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, domain, __mStack), Extensions.TypeFlags.Default);
            ((GaborData)o).NMT = value;
            return ptr_of_this_method;
        }

        private static object get_PPI_3(ref object o)
        {
            return ((GaborData)o).PPI;
        }

        private static unsafe StackObject* CopyToStack_PPI_3(ref object o, ILIntepreter __intp, StackObject* __ret, IList<object> __mStack)
        {
            int result = ((GaborData)o).PPI;
            // An int fits the slot's Value directly, so unlike the float fields it needs no
            // pointer cast.
            __ret->ObjectType = ObjectTypes.Integer;
            __ret->Value = result;
            return __ret + 1;
        }

        /// <summary>
        /// The same unboxing rule applies here, so only a boxed int is accepted and a boxed long
        /// throws.
        /// </summary>
        private static void set_PPI_3(ref object o, object v)
        {
            ((GaborData)o).PPI = (int)v;
        }

        private static unsafe StackObject* AssignFromStack_PPI_3(ref object o, ILIntepreter __intp, StackObject* ptr_of_this_method, IList<object> __mStack)
        {
            // Reads the int straight from Value, matching how CopyToStack_PPI_3 stores it.
            int value = ptr_of_this_method->Value;
            ((GaborData)o).PPI = value;
            return ptr_of_this_method;
        }

        private static object get_GrayStringList_4(ref object o)
        {
            return ((GaborData)o).GrayStringList;
        }

        private static unsafe StackObject* CopyToStack_GrayStringList_4(ref object o, ILIntepreter __intp, StackObject* __ret, IList<object> __mStack)
        {
            // The list reference is pushed into the managed stack list the same way as NMT.
            List<string> result = ((GaborData)o).GrayStringList;
            return ILIntepreter.PushObject(__ret, __mStack, result, false);
        }

        private static void set_GrayStringList_4(ref object o, object v)
        {
            ((GaborData)o).GrayStringList = (List<string>)v;
        }

        private static unsafe StackObject* AssignFromStack_GrayStringList_4(ref object o, ILIntepreter __intp, StackObject* ptr_of_this_method, IList<object> __mStack)
        {
            AppDomain domain = __intp.AppDomain;
            // Uses the same conversion as NMT, with List<string> as the target type.
            List<string> value = (List<string>)typeof(List<string>).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, domain, __mStack), Extensions.TypeFlags.Default);
            ((GaborData)o).GrayStringList = value;
            return ptr_of_this_method;
        }

        private static object get_WhiteStringList_5(ref object o)
        {
            return ((GaborData)o).WhiteStringList;
        }

        private static unsafe StackObject* CopyToStack_WhiteStringList_5(ref object o, ILIntepreter __intp, StackObject* __ret, IList<object> __mStack)
        {
            List<string> result = ((GaborData)o).WhiteStringList;
            return ILIntepreter.PushObject(__ret, __mStack, result, false);
        }

        private static void set_WhiteStringList_5(ref object o, object v)
        {
            ((GaborData)o).WhiteStringList = (List<string>)v;
        }

        private static unsafe StackObject* AssignFromStack_WhiteStringList_5(ref object o, ILIntepreter __intp, StackObject* ptr_of_this_method, IList<object> __mStack)
        {
            AppDomain domain = __intp.AppDomain;
            // Uses the same conversion as GrayStringList, assigned to the white list instead.
            List<string> value = (List<string>)typeof(List<string>).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, domain, __mStack), Extensions.TypeFlags.Default);
            ((GaborData)o).WhiteStringList = value;
            return ptr_of_this_method;
        }

        /// <summary>
        /// Runs in place of an interpreted new GaborData() once Register has redirected the
        /// constructor.
        /// </summary>
        private static unsafe StackObject* Ctor_0(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            // The constructor takes no arguments, so nothing is popped and the new object is
            // pushed at the current top.
            StackObject* __ret = ILIntepreter.Minus(__esp, 0);
            // Creates the object directly instead of invoking the constructor through reflection.
            GaborData result = new GaborData();
            return ILIntepreter.PushObject(__ret, __mStack, result, false);
        }
    }
}
