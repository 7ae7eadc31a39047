/*
 * Holds the right-side bound values for bits 9 to 15: a bool switch state, a label string and a
 * bool visibility flag for each bit. Every property wraps its backing field. The setter stores the
 * value and then raises PropertyChanged with a lambda naming that property, so the view re-reads
 * that one value. No setter compares, validates or touches a flag string; each one only stores and
 * notifies.
 */
using GalaSoft.MvvmLight;

namespace valviRel.de90_support_lib.Content.ParameteringUserControl.ViewModel

{
    public partial class DE90_ParameteringUserControlViewModel

    {
		/// <summary>
		/// Switch state for right bit 9. It neither reads nor writes a flag string, so whoever sets
		/// it must keep the two in step.
		/// </summary>
		public bool ParameterInputFlagValue_Bit9_Right

{

get

{

return _ParameterInputFlagValue_Bit9_Right;

}

set

{

_ParameterInputFlagValue_Bit9_Right = value;

// The lambda names the property itself, so renaming the property keeps the notification matched,
// where a string name would not follow the rename.
RaisePropertyChanged(() => ParameterInputFlagValue_Bit9_Right);

}

}

/// <summary>
/// Label text for bit 9. Any string, null included, is stored and passed to the view unchanged.
/// </summary>
public string ParameterInputText_Bit9_Right

{

get

{

return _ParameterInputText_Bit9_Right;

}

set

{

_ParameterInputText_Bit9_Right = value;

RaisePropertyChanged(() => ParameterInputText_Bit9_Right);

}

}

/// <summary>
/// Visibility held as a bool. The setter stores true or false and notifies, with no conversion
/// here.
/// </summary>
public bool VisibilityInputFlag_Bit9_Right

{

get

{

return _VisibilityInputFlag_Bit9_Right;

}

set

{

_VisibilityInputFlag_Bit9_Right = value;

RaisePropertyChanged(() => VisibilityInputFlag_Bit9_Right);

}

}

/// <summary>
/// Bits 10 to 14 follow the bit 9 pattern exactly; only the number in the names and backing fields
/// changes. Each lambda must name its own property, or the view would refresh the wrong value.
/// </summary>
public bool ParameterInputFlagValue_Bit10_Right

{

get

{

return _ParameterInputFlagValue_Bit10_Right;

}

set

{

_ParameterInputFlagValue_Bit10_Right = value;

RaisePropertyChanged(() => ParameterInputFlagValue_Bit10_Right);

}

}

public string ParameterInputText_Bit10_Right

{

get

{

return _ParameterInputText_Bit10_Right;

}

set

{

_ParameterInputText_Bit10_Right = value;

RaisePropertyChanged(() => ParameterInputText_Bit10_Right);

}

}

public bool VisibilityInputFlag_Bit10_Right

{

get

{

return _VisibilityInputFlag_Bit10_Right;

}

set

{

_VisibilityInputFlag_Bit10_Right = value;

RaisePropertyChanged(() => VisibilityInputFlag_Bit10_Right);

}

}

public bool ParameterInputFlagValue_Bit11_Right

{

get

{

return _ParameterInputFlagValue_Bit11_Right;

}

set

{

_ParameterInputFlagValue_Bit11_Right = value;

RaisePropertyChanged(() => ParameterInputFlagValue_Bit11_Right);

}

}

public string ParameterInputText_Bit11_Right

{

get

{

return _ParameterInputText_Bit11_Right;

}

set

{

_ParameterInputText_Bit11_Right = value;

RaisePropertyChanged(() => ParameterInputText_Bit11_Right);

}

}

public bool VisibilityInputFlag_Bit11_Right

{

get

{

return _VisibilityInputFlag_Bit11_Right;

}

set

{

_VisibilityInputFlag_Bit11_Right = value;

RaisePropertyChanged(() => VisibilityInputFlag_Bit11_Right);

}

}

public bool ParameterInputFlagValue_Bit12_Right

{

get

{

return _ParameterInputFlagValue_Bit12_Right;

}

set

{

_ParameterInputFlagValue_Bit12_Right = value;

RaisePropertyChanged(() => ParameterInputFlagValue_Bit12_Right);

}

}

public string ParameterInputText_Bit12_Right

{

get

{

return _ParameterInputText_Bit12_Right;

}

set

{

_ParameterInputText_Bit12_Right = value;

RaisePropertyChanged(() => ParameterInputText_Bit12_Right);

}

}

public bool VisibilityInputFlag_Bit12_Right

{

get

{

return _VisibilityInputFlag_Bit12_Right;

}

set

{

_VisibilityInputFlag_Bit12_Right = value;

RaisePropertyChanged(() => VisibilityInputFlag_Bit12_Right);

}

}

public bool ParameterInputFlagValue_Bit13_Right

{

get

{

return _ParameterInputFlagValue_Bit13_Right;

}

set

{

_ParameterInputFlagValue_Bit13_Right = value;

RaisePropertyChanged(() => ParameterInputFlagValue_Bit13_Right);

}

}

public string ParameterInputText_Bit13_Right

{

get

{

return _ParameterInputText_Bit13_Right;

}

set

{

_ParameterInputText_Bit13_Right = value;

RaisePropertyChanged(() => ParameterInputText_Bit13_Right);

}

}

public bool VisibilityInputFlag_Bit13_Right

{

get

{

return _VisibilityInputFlag_Bit13_Right;

}

set

{

_VisibilityInputFlag_Bit13_Right = value;

RaisePropertyChanged(() => VisibilityInputFlag_Bit13_Right);

}

}

public bool ParameterInputFlagValue_Bit14_Right

{

get

{

return _ParameterInputFlagValue_Bit14_Right;

}

set

{

_ParameterInputFlagValue_Bit14_Right = value;

RaisePropertyChanged(() => ParameterInputFlagValue_Bit14_Right);

}

}

public string ParameterInputText_Bit14_Right

{

get

{

return _ParameterInputText_Bit14_Right;

}

set

{

_ParameterInputText_Bit14_Right = value;

RaisePropertyChanged(() => ParameterInputText_Bit14_Right);

}

}

public bool VisibilityInputFlag_Bit14_Right

{

get

{

return _VisibilityInputFlag_Bit14_Right;

}

set

{

_VisibilityInputFlag_Bit14_Right = value;

RaisePropertyChanged(() => VisibilityInputFlag_Bit14_Right);

}

}

/// <summary>
/// Bit 15 closes the right side. Every bit from 9 to 15 repeats the same three properties, so
/// adding a bit means a new trio plus its own backing fields.
/// </summary>
public bool ParameterInputFlagValue_Bit15_Right

{

get

{

return _ParameterInputFlagValue_Bit15_Right;

}

set

{

_ParameterInputFlagValue_Bit15_Right = value;

RaisePropertyChanged(() => ParameterInputFlagValue_Bit15_Right);

}

}

public string ParameterInputText_Bit15_Right

{

get

{

return _ParameterInputText_Bit15_Right;

}

set

{

_ParameterInputText_Bit15_Right = value;

RaisePropertyChanged(() => ParameterInputText_Bit15_Right);

}

}

/// <summary>
/// Last visibility flag. Like the others, it raises PropertyChanged on every set, even when the
/// value is the same.
/// </summary>
public bool VisibilityInputFlag_Bit15_Right

{

get

{

return _VisibilityInputFlag_Bit15_Right;

}

set

{

_VisibilityInputFlag_Bit15_Right = value;

RaisePropertyChanged(() => VisibilityInputFlag_Bit15_Right);

}
}

}

}
