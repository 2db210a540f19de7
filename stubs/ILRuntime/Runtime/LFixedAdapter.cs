// Stand-in for the ILRuntime.Peripheral add-on's LFixedAdapter. The add-on's LFixed type is used by no code here,
// so the adaptor stands for no CLR type and AppDomain.RegisterCrossBindingAdaptor records nothing for it.
using System;
using ILRuntime.Runtime.Enviorment;
using ILRuntime.Runtime.Intepreter;
using AppDomain = ILRuntime.Runtime.Enviorment.AppDomain;

namespace ILRuntime.Peripheral
{
    public class LFixedAdapter : CrossBindingAdaptor
    {
        public override Type BaseCLRType { get { return null; } }
        public override Type AdaptorType { get { return null; } }
        public override object CreateCLRInstance(AppDomain appdomain, ILTypeInstance instance) { return instance; }
    }
}
