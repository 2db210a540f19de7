// Stand-in for ILRuntime 2.0's ILRuntime.CLR.Utils.Extensions: turns a value read off the interpreter stack into the
// CLR type a binding needs, and matches generic methods for the generated bindings.
using System;
using System.Reflection;
using ILRuntime.Runtime.Enviorment;
using ILRuntime.Runtime.Intepreter;

namespace ILRuntime.CLR.Utils
{
    public static class Extensions
    {
        [Flags]
        public enum TypeFlags
        {
            Default = 0,
            IsPrimitive = 1,
            IsByRef = 2,
            IsEnum = 4,
            IsDelegate = 8,
            IsValueType = 0x10
        }

        public static object CheckCLRTypes(this Type pt, object obj)
        {
            return CheckCLRTypes(pt, obj, TypeFlags.Default);
        }

        // The flags only repeat what pt says; the conversion is decided from pt and the value.
        public static object CheckCLRTypes(this Type pt, object obj, TypeFlags flags)
        {
            if (obj == null) return null;
            if (pt.IsByRef) pt = pt.GetElementType();
            if (pt.IsInstanceOfType(obj)) return obj;
            if (obj is CrossBindingAdaptorType a) obj = a.ILInstance;
            if (obj is ILTypeInstance ins)
                return pt.IsInstanceOfType(ins.CLRInstance) ? ins.CLRInstance : ins.Instance;
            if (pt.IsEnum) return Enum.ToObject(pt, obj);
            if (!pt.IsPrimitive || !(obj is IConvertible)) return obj;
            if (obj is int i)
            {
                switch (Type.GetTypeCode(pt))
                {
                    case TypeCode.Boolean: return i != 0;
                    case TypeCode.Char: return (char)i;
                    case TypeCode.SByte: return (sbyte)i;
                    case TypeCode.Byte: return (byte)i;
                    case TypeCode.Int16: return (short)i;
                    case TypeCode.UInt16: return (ushort)i;
                    case TypeCode.UInt32: return (uint)i;
                    case TypeCode.UInt64: return (ulong)i;
                }
            }
            if (obj is long l && pt == typeof(ulong)) return (ulong)l;
            return Convert.ChangeType(obj, pt);
        }

        // Whether generic method m, given genericArguments, returns returnType and takes exactly parameters.
        public static bool MatchGenericParameters(MethodInfo m, Type[] genericArguments, Type returnType, params Type[] parameters)
        {
            if (!m.IsGenericMethodDefinition || m.GetGenericArguments().Length != genericArguments.Length) return false;
            MethodInfo g;
            try { g = m.MakeGenericMethod(genericArguments); }
            catch (ArgumentException) { return false; } // a constraint is not met
            var ps = g.GetParameters();
            if (g.ReturnType != returnType || ps.Length != parameters.Length) return false;
            for (int i = 0; i < ps.Length; i++)
                if (ps[i].ParameterType != parameters[i]) return false;
            return true;
        }
    }
}
