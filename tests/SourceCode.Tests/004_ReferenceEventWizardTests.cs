using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using SourceCode.Framework;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design;
using SourceCode.Workflow.Design.References.Event;
using SourceCode.Workflow.Wizards.References.Event;
using Xunit;

namespace SourceCode.Tests
{
    public class Part004ReferenceEventWizardTests
    {
        [Theory]
        [InlineData("Reference Event Wizard", typeof(DefaultReferenceEventWizard))]
        [InlineData("Reference Event Item Property Wizard", typeof(SOAPropertyWizard))]
        public void TheStudioFindsTheWizardByItsConfigurationName(string name, Type expected)
        {
            Assert.Equal(expected, StudioWizards.Service().GetWizardType(name));
        }

        [Fact]
        public void ThePropertyWizardEditsAReferenceEvent()
        {
            Assert.True(new SOAPropertyWizard().CanConfigureInstance(new ReferenceEvent()));
        }

        private static ExecutableMemberCall SaveAndLoad(ExecutableMemberCall call)
        {
            ReferenceEventItem item = new ReferenceEventItem();
            item.ExecutableMemberCalls.Add(call);
            using (SerializationInfoProvider provider = new SerializationInfoProvider())
            using (MemoryStream stream = item.CloneToStream())
                return ((ReferenceEventItem)provider.Load(stream)).ExecutableMemberCalls.Cast<ExecutableMemberCall>().Single();
        }

        [Fact]
        public void ASavedMethodCallFindsItsMethodAndParameterValuesAgain()
        {
            MethodInfo method = typeof(Path).GetMethod("Combine", new[] { typeof(string), typeof(string) });
            ParameterInfo second = method.GetParameters()[1];
            ExecutableMemberCall call = new ExecutableMemberCall { ExecutableMethodItem = method };
            call.ParameterMappings.Add(new ParameterMapping { Parameter = second, MapTo = new SolriVo(new SolriVoPart[] { new ValueTypePart("b") }) });

            ExecutableMemberCall loaded = SaveAndLoad(call);

            Assert.Equal(method, loaded.ExecutableMethodItem);
            Assert.Equal(typeof(Path), loaded.Type);
            Assert.False(loaded.IsConstructor);
            Assert.False(loaded.ParameterMappings.Contains(method.GetParameters()[0]));
            Assert.Equal("b", loaded.ParameterMappings[second].MapTo.DesignTimeValue);
        }

        [Fact]
        public void ASavedConstructorCallIsStillAConstructorCall()
        {
            ConstructorInfo constructor = typeof(StringBuilder).GetConstructor(new[] { typeof(string) });

            ExecutableMemberCall loaded = SaveAndLoad(new ExecutableMemberCall { ExecutableMethodItem = constructor });

            Assert.Equal(constructor, loaded.ExecutableMethodItem);
            Assert.True(loaded.IsConstructor);
        }
    }
}
