// Stands in for the palette and style enumerations of the ComponentFactory Krypton Toolkit.
namespace ComponentFactory.Krypton.Toolkit
{
    /// <summary>Palette a single control draws with.</summary>
    public enum PaletteMode { Global, ProfessionalSystem, ProfessionalOffice2003, Office2007Blue, Office2007Silver, Office2007Black, Custom }

    /// <summary>Palette the KryptonManager sets for the whole application.</summary>
    public enum PaletteModeManager { ProfessionalSystem, ProfessionalOffice2003, Office2007Blue, Office2007Silver, Office2007Black, Custom }

    public enum PaletteBackStyle { PanelClient, PanelAlternate, FormMain, ControlClient, HeaderPrimary, HeaderSecondary }

    public enum ButtonStyle { Standalone, Alternate, LowProfile, ButtonSpec, Cluster, Gallery, Form, NavigatorStack }

    public enum LabelStyle { NormalControl, NormalPanel, TitleControl, TitlePanel, BoldControl, BoldPanel, ItalicControl, ItalicPanel }
}
