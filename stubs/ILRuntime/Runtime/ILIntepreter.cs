// Stand-in for ILRuntime 2.0's ILRuntime.Runtime.Intepreter.ILIntepreter (stack helpers the CLR bindings call) and
// ILTypeInstance / ILTypeStaticInstance. There is no IL interpreter: an ILTypeInstance wraps a real object of the
// hot-fix type, which .NET's own loader made; the interpreter only carries the stack a CLR redirection runs on.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using ILRuntime.CLR.TypeSystem;
using ILRuntime.Runtime.Stack;
using AppDomain = ILRuntime.Runtime.Enviorment.AppDomain;

namespace ILRuntime.Runtime.Intepreter
{
    public unsafe class ILIntepreter
    {
        readonly IList<object> mStack;

        internal ILIntepreter(AppDomain domain, IList<object> mStack)
        {
            AppDomain = domain;
            this.mStack = mStack;
        }

        public AppDomain AppDomain { get; }

        // Releases the object a slot holds when it is the top of the managed stack.
        public void Free(StackObject* esp)
        {
            if (esp->ObjectType >= ObjectTypes.Object && esp->Value == mStack.Count - 1)
                mStack.RemoveAt(esp->Value);
        }

        // The value a by-ref argument points at.
        public object RetriveObject(StackObject* esp, IList<object> mStack)
        {
            return StackObject.ToObject(esp, AppDomain, mStack);
        }

        public static StackObject* Minus(StackObject* a, int b) { return a - b; }

        public static StackObject* ResolveReference(StackObject* esp) { return *(StackObject**)&esp->Value; }

        public static StackObject* PushObject(StackObject* esp, IList<object> mStack, object obj, bool isBox = false)
        {
            if (obj == null)
            {
                esp->ObjectType = ObjectTypes.Null;
                esp->Value = 0;
                esp->ValueLow = 0;
            }
            else if (isBox || !WritePrimitive(esp, obj))
            {
                esp->ObjectType = ObjectTypes.Object;
                esp->Value = mStack.Count;
                mStack.Add(obj);
            }
            return esp + 1;
        }

        public static void UnboxObject(StackObject* esp, object obj, IList<object> mStack = null, AppDomain domain = null)
        {
            if (esp->ObjectType >= ObjectTypes.Object && mStack != null) mStack[esp->Value] = obj;
            else if (obj != null) WritePrimitive(esp, obj);
        }

        // Numbers, bools, chars and enums go into the slot itself.
        static bool WritePrimitive(StackObject* p, object obj)
        {
            switch (Type.GetTypeCode(obj.GetType()))
            {
                case TypeCode.Boolean: Set(p, ObjectTypes.Integer, (bool)obj ? 1 : 0); return true;
                case TypeCode.Char: Set(p, ObjectTypes.Integer, Convert.ToChar(obj)); return true;
                case TypeCode.SByte: case TypeCode.Byte: case TypeCode.Int16: case TypeCode.UInt16: case TypeCode.Int32:
                    Set(p, ObjectTypes.Integer, Convert.ToInt32(obj)); return true;
                case TypeCode.UInt32: Set(p, ObjectTypes.Integer, unchecked((int)Convert.ToUInt32(obj))); return true;
                case TypeCode.Int64: p->ObjectType = ObjectTypes.Long; *(long*)&p->Value = Convert.ToInt64(obj); return true;
                case TypeCode.UInt64: p->ObjectType = ObjectTypes.Long; *(long*)&p->Value = unchecked((long)Convert.ToUInt64(obj)); return true;
                case TypeCode.Single: p->ObjectType = ObjectTypes.Float; *(float*)&p->Value = (float)obj; return true;
                case TypeCode.Double: p->ObjectType = ObjectTypes.Double; *(double*)&p->Value = (double)obj; return true;
                default: return false;
            }
        }

        static void Set(StackObject* p, ObjectTypes t, int v)
        {
            p->ObjectType = t;
            p->Value = v;
            p->ValueLow = 0;
        }
    }

    public class ILTypeInstance
    {
        readonly FieldInfo[] fields;
        internal readonly object Instance; // the hot-fix object itself (null for a static or abstract type)

        public ILTypeInstance(ILType type, bool initializeCLRInstance = true)
        {
            Type = type;
            fields = type.TypeForCLR.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (!type.TypeForCLR.IsAbstract) Instance = RuntimeHelpers.GetUninitializedObject(type.TypeForCLR);
            if (initializeCLRInstance) CLRInstance = type.domain.CreateCLRInstance(this) ?? this;
        }

        internal ILTypeInstance(ILType type, FieldInfo[] fields)
        {
            Type = type;
            this.fields = fields;
        }

        public ILType Type { get; }

        // What CLR code sees of this instance: its cross-binding adaptor, or the instance itself.
        public object CLRInstance { get; set; }

        // Sets field number index (in the order reflection lists the type's fields).
        public object this[int index] { set { fields[index].SetValue(Instance, value); } }

        public override string ToString() { return Instance != null ? Instance.ToString() : Type.FullName; }
    }

    public class ILTypeStaticInstance : ILTypeInstance
    {
        internal ILTypeStaticInstance(ILType type)
            : base(type, type.TypeForCLR.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
        {
        }
    }
}
