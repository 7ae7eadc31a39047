/*
 * Holds three bound values for each of left bits 0 and 1: the switch state, its label text and its
 * visibility flag. Every setter stores the value in its backing field and then raises
 * PropertyChanged through MVVM Light's expression overload, so the view refreshes. The command
 * actions write the switch state properties.
 */
using GalaSoft.MvvmLight;

namespace valviRel.de90_support_lib.Content.ParameteringUserControl.ViewModel

{
    public partial class DE90_ParameteringUserControlViewModel

    {
		public bool ParameterInputFlagValue_Bit0_Left

{

get

{

return _ParameterInputFlagValue_Bit0_Left;

}

set

{

_ParameterInputFlagValue_Bit0_Left = value;

// Raised even when the value has not changed, so a repeated Off press still notifies the view.
RaisePropertyChanged(() => ParameterInputFlagValue_Bit0_Left);

}

}

public string ParameterInputText_Bit0_Left

{

get

{

return _ParameterInputText_Bit0_Left;

}

set

{

_ParameterInputText_Bit0_Left = value;

RaisePropertyChanged(() => ParameterInputText_Bit0_Left);

}

}

public bool VisibilityInputFlag_Bit0_Left

{

get

{

return _VisibilityInputFlag_Bit0_Left;

}

set

{

_VisibilityInputFlag_Bit0_Left = value;

RaisePropertyChanged(() => VisibilityInputFlag_Bit0_Left);

}

}

public bool ParameterInputFlagValue_Bit1_Left

{

get

{

return _ParameterInputFlagValue_Bit1_Left;

}

set

{

_ParameterInputFlagValue_Bit1_Left = value;

RaisePropertyChanged(() => ParameterInputFlagValue_Bit1_Left);

}

}

public string ParameterInputText_Bit1_Left

{

get

{

return _ParameterInputText_Bit1_Left;

}

set

{

_ParameterInputText_Bit1_Left = value;

RaisePropertyChanged(() => ParameterInputText_Bit1_Left);

}

}

public bool VisibilityInputFlag_Bit1_Left

{

get

{

return _VisibilityInputFlag_Bit1_Left;

}

set

{

_VisibilityInputFlag_Bit1_Left = value;

RaisePropertyChanged(() => VisibilityInputFlag_Bit1_Left);

}
}

}

}
