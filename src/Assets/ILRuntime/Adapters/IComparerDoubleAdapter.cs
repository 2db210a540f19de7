/*
 * Lets a script type run by the ILRuntime interpreter act as an IComparer<double> for ordinary CLR
 * code. CreateCLRInstance wraps the script object in the nested Adaptor, and each Compare call on
 * that wrapper is passed back into the interpreter through the AppDomain.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using ILRuntime.CLR.Method;
using ILRuntime.Runtime.Enviorment;
using ILRuntime.Runtime.Intepreter;

public class IComparerDoubleAdapter : CrossBindingAdaptor
{
    public override Type BaseCLRType
    {
        get
        {
            return typeof(IComparer<double>);
        }
    }

    public override Type AdaptorType
    {
        get
        {
            return typeof(Adaptor);
        }
    }

    public override object CreateCLRInstance(ILRuntime.Runtime.Enviorment.AppDomain appdomain, ILTypeInstance instance)
    {
        return new Adaptor(appdomain, instance);
    }

    class Adaptor : IComparer<double>, CrossBindingAdaptorType
    {
        private ILTypeInstance instance;
        private ILRuntime.Runtime.Enviorment.AppDomain appdomain;
        public Adaptor()
        {

        }

        public Adaptor(ILRuntime.Runtime.Enviorment.AppDomain appdomain, ILTypeInstance instance)
        {
            this.appdomain = appdomain;
            this.instance = instance;
        }

        /// <summary>
        /// Looks up the script type's two-parameter Compare on every call, runs it through the
        /// AppDomain with x and y, and unboxes the result as int. If the script type has no such
        /// method, it throws MissingMethodException rather than returning a default order.
        /// </summary>
        public int Compare(double x, double y)
        {
            IMethod m = instance.Type.GetMethod("Compare", 2);
            if (m != null)
                return (int)appdomain.Invoke(m, instance, x, y);
            throw new MissingMethodException("Compare");
        }

        /// <summary>
        /// Exposes the wrapped script object so ILRuntime can get from this CLR wrapper back to the
        /// interpreted instance.
        /// </summary>
        public ILTypeInstance ILInstance
        {
            get
            {
                return instance;
            }
        }
    }
}
