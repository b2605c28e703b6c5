using System;

namespace SourceCode.WebDesigner.ServerProvider
{
    /// <summary>
    /// Names the host services a web-designer service needs; the host passes an instance of each
    /// to the service's constructor, in this order.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class RequireServicesAttribute : Attribute
    {
        public RequireServicesAttribute(params Type[] services)
        {
            Services = services;
        }

        public Type[] Services { get; }
    }
}
