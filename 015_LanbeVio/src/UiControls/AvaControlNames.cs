namespace LanbeVio.UiControls;

// The screens of all parts name these controls Abis*/Ava*; the classes that do the work are the
// Sydanix*/Pelvivio* ones of this folder. Each name below is that class under the callers' name.

public class AbisTextBox : SydanixTextBox { }

public class AbisNumberTextBox : SydanixNumberTextBox { }

public class AbisMengenTextBox : SydanixMengenTextBox { }

public class AbisPriceTextBox : SydanixPriceTextBox { }

public class AbisPercentTextBox : SydanixPercentTextBox { }

public class AbisCheckTextBox : SydanixCheckTextBox { }

public class AvaToggleButton : PelvivioToggleButton { }

public class AvaStatusLabel : PelvivioStatusLabel { }

public class AvaStatusStrip : PelvivioStatusStrip { }

public class AvaSplitContainer : PelvivioSplitContainer { }

public class AvaToolStripMenuItem : PelvivioToolStripMenuItem { }

public class AvaTabControl : PelvivioTabControl { }

public class AvaTabPage : PelvivioTabPage { }

public class AvaRichTextBox : PelvivioRichTextBox { }

public class AvaRecordNavigator : PelvivioRecordNavigator { }
