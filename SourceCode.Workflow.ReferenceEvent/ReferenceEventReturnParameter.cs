/*
 * Parameter that stands for a method's return value. FromType marks it as output only and names it
 * from a resource string. Write emits a return element with the shared store body only when the
 * result is to be stored somewhere.
 */
using System;
using SourceCode.Framework;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.ReferenceEvent.Properties;

namespace SourceCode.Workflow.ReferenceEvent
{
    public class ReferenceEventReturnParameter : ReferenceEventParameter
    {
        public ReferenceEventReturnParameter()
        {
            
        }

        public static ReferenceEventReturnParameter FromType(Type type)
        {
            return new ReferenceEventReturnParameter
            {
                DeclarationType = RuntimeTypeInformation.FromType(type),
                Name = Properties.Resources.Return,
                IsOut = true,
                IsIn = false,
            };
        }

        internal override void Write(XmlGenerationContext ctx, int parameterIndex, bool isBefore)
        {
            // Nothing is written when Store is null, so an unbound return value leaves no element
            // in the configuration.
            if (Store != null)
            {
                ctx.Writer.WriteStartElement("return", ReferenceEvent.NamespaceUri);

                WriteStoreBody(ctx);

                ctx.Writer.WriteEndElement();
            }
        }
    }
}
