// Stand-in for ILRuntime 2.0's ILRuntime.Runtime.Stack.StackObject and ObjectTypes: one 12-byte slot of the interpreter
// stack; numbers live in the slot, objects in the managed stack list at index Value.
using System;
using System.Collections.Generic;
using ILRuntime.Runtime.Intepreter;
using AppDomain = ILRuntime.Runtime.Enviorment.AppDomain;

namespace ILRuntime.Runtime.Stack
{
    // Order as ILRuntime's: code compares with >= Object.
    public enum ObjectTypes
    {
        Null, Integer, Long, Float, Double, StackObjectReference, StaticFieldReference, ValueTypeObjectReference,
        ValueTypeDescriptor, Object, FieldReference, ArrayReference
    }

    public struct StackObject
    {
        public ObjectTypes ObjectType;
        public int Value;
        public int ValueLow;

        public static unsafe object ToObject(StackObject* esp, AppDomain appdomain, IList<object> mStack)
        {
            switch (esp->ObjectType)
            {
                case ObjectTypes.Null: return null;
                case ObjectTypes.Integer: return esp->Value;
                case ObjectTypes.Long: return *(long*)&esp->Value;
                case ObjectTypes.Float: return *(float*)&esp->Value;
                case ObjectTypes.Double: return *(double*)&esp->Value;
                case ObjectTypes.Object: return mStack[esp->Value];
                case ObjectTypes.StackObjectReference: return ToObject(ILIntepreter.ResolveReference(esp), appdomain, mStack);
                default: throw new NotSupportedException("ToObject of a " + esp->ObjectType + " slot");
            }
        }
    }
}
