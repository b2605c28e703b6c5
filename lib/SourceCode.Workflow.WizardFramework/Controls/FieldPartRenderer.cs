using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design;

namespace SourceCode.Workflow.WizardFramework.Controls
{
    /// <summary>Shows a field value read-only, as the field text box shows it: one run per part, field parts shaded.</summary>
    public class FieldPartRenderer : ContentControl, IDisposable
    {
        public static readonly DependencyProperty SolriVoProperty = DependencyProperty.Register("SolriVo", typeof(SolriVo), typeof(FieldPartRenderer),
            new PropertyMetadata(null, (d, e) => ((FieldPartRenderer)d).Render()));

        public SolriVo SolriVo
        {
            get { return (SolriVo)GetValue(SolriVoProperty); }
            set { SetValue(SolriVoProperty, value); }
        }

        private void Render()
        {
            TextBlock block = new TextBlock { TextTrimming = TextTrimming.CharacterEllipsis };
            if (SolriVo != null)
                foreach (SolriVoPart part in SolriVo.Parts)
                    block.Inlines.Add(part is ValueTypePart
                        ? new System.Windows.Documents.Run(part.DesignTimeValue)
                        : new System.Windows.Documents.Run(part.Text) { Background = Brushes.LightSteelBlue });
            Content = block;
        }

        public void Dispose()
        {
            ClearValue(SolriVoProperty);
        }
    }
}
