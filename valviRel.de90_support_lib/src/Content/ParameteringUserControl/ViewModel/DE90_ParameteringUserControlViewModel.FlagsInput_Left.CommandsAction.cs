/*
 * Wires the sixteen left-side switch pairs to the view model. Each bit has an Off and an On
 * RelayCommand, and InitCommandsFlagsInput_Left creates all of them together. Each command runs a
 * private action for its bit. An action first sets the bit's bool switch property and then
 * replaces ParameterInputValueFlags_Left with the result of SetStringBit for the same bit number
 * and value. So every press writes both the switch and the stored flag string.
 * ParameterInputFlagValue_Bit0_Left_old reads bit 0 as the last character of that string.
 */
using GalaSoft.MvvmLight.Command;

namespace valviRel.de90_support_lib.Content.ParameteringUserControl.ViewModel

{
    public partial class DE90_ParameteringUserControlViewModel

    {

    /// <summary>
    /// The view binds this to the Off button of bit 0. Like every command here it has a private
    /// setter and stays null until InitCommandsFlagsInput_Left assigns it, so a binding evaluated
    /// earlier gets no command.
    /// </summary>
    public RelayCommand OnSwitchButtonOff_Bit0_LeftCommand

{ get; private set; }

public RelayCommand OnSwitchButtonOff_Bit1_LeftCommand

{ get; private set; }

public RelayCommand OnSwitchButtonOff_Bit2_LeftCommand

{ get; private set; }

public RelayCommand OnSwitchButtonOff_Bit3_LeftCommand

{ get; private set; }

public RelayCommand OnSwitchButtonOff_Bit4_LeftCommand

{ get; private set; }

public RelayCommand OnSwitchButtonOff_Bit5_LeftCommand

{ get; private set; }

public RelayCommand OnSwitchButtonOff_Bit6_LeftCommand

{ get; private set; }

public RelayCommand OnSwitchButtonOff_Bit7_LeftCommand

{ get; private set; }

public RelayCommand OnSwitchButtonOff_Bit8_LeftCommand

{ get; private set; }

public RelayCommand OnSwitchButtonOff_Bit9_LeftCommand

{ get; private set; }

public RelayCommand OnSwitchButtonOff_Bit10_LeftCommand

{ get; private set; }

public RelayCommand OnSwitchButtonOff_Bit11_LeftCommand

{ get; private set; }

public RelayCommand OnSwitchButtonOff_Bit12_LeftCommand

{ get; private set; }

public RelayCommand OnSwitchButtonOff_Bit13_LeftCommand

{ get; private set; }

public RelayCommand OnSwitchButtonOff_Bit14_LeftCommand

{ get; private set; }

public RelayCommand OnSwitchButtonOff_Bit15_LeftCommand

{ get; private set; }

/// <summary>
/// The On commands mirror the Off ones bit for bit. A press of On for bit n ends in the same two
/// writes as Off, with true in place of false.
/// </summary>
public RelayCommand OnSwitchButtonOn_Bit0_LeftCommand

{ get; private set; }

public RelayCommand OnSwitchButtonOn_Bit1_LeftCommand

{ get; private set; }

public RelayCommand OnSwitchButtonOn_Bit2_LeftCommand

{ get; private set; }

public RelayCommand OnSwitchButtonOn_Bit3_LeftCommand

{ get; private set; }

public RelayCommand OnSwitchButtonOn_Bit4_LeftCommand

{ get; private set; }

public RelayCommand OnSwitchButtonOn_Bit5_LeftCommand

{ get; private set; }

public RelayCommand OnSwitchButtonOn_Bit6_LeftCommand

{ get; private set; }

public RelayCommand OnSwitchButtonOn_Bit7_LeftCommand

{ get; private set; }

public RelayCommand OnSwitchButtonOn_Bit8_LeftCommand

{ get; private set; }

public RelayCommand OnSwitchButtonOn_Bit9_LeftCommand

{ get; private set; }

public RelayCommand OnSwitchButtonOn_Bit10_LeftCommand

{ get; private set; }

public RelayCommand OnSwitchButtonOn_Bit11_LeftCommand

{ get; private set; }

public RelayCommand OnSwitchButtonOn_Bit12_LeftCommand

{ get; private set; }

public RelayCommand OnSwitchButtonOn_Bit13_LeftCommand

{ get; private set; }

public RelayCommand OnSwitchButtonOn_Bit14_LeftCommand

{ get; private set; }

public RelayCommand OnSwitchButtonOn_Bit15_LeftCommand

{ get; private set; }

/// <summary>
/// Creates all thirty-two commands: Off for bits 0 to 15, then On for bits 0 to 15. Each
/// RelayCommand is built from an action alone, with no can-execute check, so MVVM Light reports it
/// as always executable. These auto-properties raise no change notification. If this runs again, a
/// view that is already bound keeps the earlier command objects.
/// </summary>
private void InitCommandsFlagsInput_Left()

{

// Each command must be paired with the action of the same bit number and the same Off or On
// direction. A mismatched pair would write the wrong bit of the flag string and the wrong switch.
OnSwitchButtonOff_Bit0_LeftCommand = new RelayCommand(OnSwitchButtonOff_Bit0_LeftAction);

OnSwitchButtonOff_Bit1_LeftCommand = new RelayCommand(OnSwitchButtonOff_Bit1_LeftAction);

OnSwitchButtonOff_Bit2_LeftCommand = new RelayCommand(OnSwitchButtonOff_Bit2_LeftAction);

OnSwitchButtonOff_Bit3_LeftCommand = new RelayCommand(OnSwitchButtonOff_Bit3_LeftAction);

OnSwitchButtonOff_Bit4_LeftCommand = new RelayCommand(OnSwitchButtonOff_Bit4_LeftAction);

OnSwitchButtonOff_Bit5_LeftCommand = new RelayCommand(OnSwitchButtonOff_Bit5_LeftAction);

OnSwitchButtonOff_Bit6_LeftCommand = new RelayCommand(OnSwitchButtonOff_Bit6_LeftAction);

OnSwitchButtonOff_Bit7_LeftCommand = new RelayCommand(OnSwitchButtonOff_Bit7_LeftAction);

OnSwitchButtonOff_Bit8_LeftCommand = new RelayCommand(OnSwitchButtonOff_Bit8_LeftAction);

OnSwitchButtonOff_Bit9_LeftCommand = new RelayCommand(OnSwitchButtonOff_Bit9_LeftAction);

OnSwitchButtonOff_Bit10_LeftCommand = new RelayCommand(OnSwitchButtonOff_Bit10_LeftAction);

OnSwitchButtonOff_Bit11_LeftCommand = new RelayCommand(OnSwitchButtonOff_Bit11_LeftAction);

OnSwitchButtonOff_Bit12_LeftCommand = new RelayCommand(OnSwitchButtonOff_Bit12_LeftAction);

OnSwitchButtonOff_Bit13_LeftCommand = new RelayCommand(OnSwitchButtonOff_Bit13_LeftAction);

OnSwitchButtonOff_Bit14_LeftCommand = new RelayCommand(OnSwitchButtonOff_Bit14_LeftAction);

OnSwitchButtonOff_Bit15_LeftCommand = new RelayCommand(OnSwitchButtonOff_Bit15_LeftAction);

OnSwitchButtonOn_Bit0_LeftCommand = new RelayCommand(OnSwitchButtonOn_Bit0_LeftAction);

OnSwitchButtonOn_Bit1_LeftCommand = new RelayCommand(OnSwitchButtonOn_Bit1_LeftAction);

OnSwitchButtonOn_Bit2_LeftCommand = new RelayCommand(OnSwitchButtonOn_Bit2_LeftAction);

OnSwitchButtonOn_Bit3_LeftCommand = new RelayCommand(OnSwitchButtonOn_Bit3_LeftAction);

OnSwitchButtonOn_Bit4_LeftCommand = new RelayCommand(OnSwitchButtonOn_Bit4_LeftAction);

OnSwitchButtonOn_Bit5_LeftCommand = new RelayCommand(OnSwitchButtonOn_Bit5_LeftAction);

OnSwitchButtonOn_Bit6_LeftCommand = new RelayCommand(OnSwitchButtonOn_Bit6_LeftAction);

OnSwitchButtonOn_Bit7_LeftCommand = new RelayCommand(OnSwitchButtonOn_Bit7_LeftAction);

OnSwitchButtonOn_Bit8_LeftCommand = new RelayCommand(OnSwitchButtonOn_Bit8_LeftAction);

OnSwitchButtonOn_Bit9_LeftCommand = new RelayCommand(OnSwitchButtonOn_Bit9_LeftAction);

OnSwitchButtonOn_Bit10_LeftCommand = new RelayCommand(OnSwitchButtonOn_Bit10_LeftAction);

OnSwitchButtonOn_Bit11_LeftCommand = new RelayCommand(OnSwitchButtonOn_Bit11_LeftAction);

OnSwitchButtonOn_Bit12_LeftCommand = new RelayCommand(OnSwitchButtonOn_Bit12_LeftAction);

OnSwitchButtonOn_Bit13_LeftCommand = new RelayCommand(OnSwitchButtonOn_Bit13_LeftAction);

OnSwitchButtonOn_Bit14_LeftCommand = new RelayCommand(OnSwitchButtonOn_Bit14_LeftAction);

OnSwitchButtonOn_Bit15_LeftCommand = new RelayCommand(OnSwitchButtonOn_Bit15_LeftAction);

}

/// <summary>
/// Reads bit 0 straight from the flag string instead of from a stored bool. Unlike
/// ParameterInputFlagValue_Bit0_Left, neither accessor raises a change notification.
/// </summary>
public bool ParameterInputFlagValue_Bit0_Left_old

{

get

{

// The bit number. Characters are counted from the right, so bit item sits at position Length -
// item - 1.
int item = 0;

bool result = false;

string switchBit_Value = ParameterInputValueFlags_Left;

// A null or empty flag string reads as false instead of throwing.
if (switchBit_Value != null && switchBit_Value.Length > 0)

{

int idx = switchBit_Value.Length - item - 1;

if (idx >= 0)

{

// Only the character '1' counts as set; '0' or any other character reads as false. Example: for
// "0101", idx is 4 - 0 - 1 = 3, the character there is '1', and the getter returns true.
result = switchBit_Value[idx] == '1';

}

}

return result;

}

set

{

int item = 0;

string temp = ParameterInputValueFlags_Left;

if (temp.Length > 0)

{

// Uses the same right-to-left mapping as the getter, so both accessors address the same character.
int idx = temp.Length - item - 1;

if (idx >= 0)

{

string tempPlus = "";

// Rebuilds the string one character at a time. Every position is copied except idx, where the new
// value goes in as '1' or '0', so the length stays the same. Example: "0101" with value false
// gives idx 3 and tempPlus "0100".
for (int n = 0; n < temp.Length; n++)

{

if (n != idx) {

tempPlus = tempPlus + temp[n].ToString();

}

else 

{

tempPlus = tempPlus + (value == true ? '1' : '0').ToString();

}

}

ParameterInputValueFlags_Left = tempPlus;

}

}

}

}

/// <summary>
/// Turning bit 0 off first writes the bool switch property, whose setter raises PropertyChanged so
/// the switch redraws. It then passes the current flag string, bit number 0 and false to
/// SetStringBit and stores the result back into ParameterInputValueFlags_Left.
/// </summary>
private void OnSwitchButtonOff_Bit0_LeftAction()

{

ParameterInputFlagValue_Bit0_Left = false;

// The flag string is read at the moment of the call, so each press builds on the string as earlier
// presses left it.
ParameterInputValueFlags_Left = SetStringBit(ParameterInputValueFlags_Left, 0, false);

}

/// <summary>
/// Same two writes for bit 1. The number passed to SetStringBit must match the bit in the property
/// name, or the switch and the string would disagree.
/// </summary>
private void OnSwitchButtonOff_Bit1_LeftAction()

{

ParameterInputFlagValue_Bit1_Left = false;

ParameterInputValueFlags_Left = SetStringBit(ParameterInputValueFlags_Left, 1, false);

}

private void OnSwitchButtonOff_Bit2_LeftAction()

{

ParameterInputFlagValue_Bit2_Left = false;

ParameterInputValueFlags_Left = SetStringBit(ParameterInputValueFlags_Left, 2, false);

}

private void OnSwitchButtonOff_Bit3_LeftAction()

{

ParameterInputFlagValue_Bit3_Left = false;

ParameterInputValueFlags_Left = SetStringBit(ParameterInputValueFlags_Left, 3, false);

}

private void OnSwitchButtonOff_Bit4_LeftAction()

{

ParameterInputFlagValue_Bit4_Left = false;

ParameterInputValueFlags_Left = SetStringBit(ParameterInputValueFlags_Left, 4, false);

}

private void OnSwitchButtonOff_Bit5_LeftAction()

{

ParameterInputFlagValue_Bit5_Left = false;

ParameterInputValueFlags_Left = SetStringBit(ParameterInputValueFlags_Left, 5, false);

}

private void OnSwitchButtonOff_Bit6_LeftAction()

{

ParameterInputFlagValue_Bit6_Left = false;

ParameterInputValueFlags_Left = SetStringBit(ParameterInputValueFlags_Left, 6, false);

}

private void OnSwitchButtonOff_Bit7_LeftAction()

{

ParameterInputFlagValue_Bit7_Left = false;

ParameterInputValueFlags_Left = SetStringBit(ParameterInputValueFlags_Left, 7, false);

}

/// <summary>
/// From bit 8 upward the pattern continues unchanged: the bool property named for the bit, then the
/// matching bit number for SetStringBit.
/// </summary>
private void OnSwitchButtonOff_Bit8_LeftAction()

{

ParameterInputFlagValue_Bit8_Left = false;

ParameterInputValueFlags_Left = SetStringBit(ParameterInputValueFlags_Left, 8, false);

}

private void OnSwitchButtonOff_Bit9_LeftAction()

{

ParameterInputFlagValue_Bit9_Left = false;

ParameterInputValueFlags_Left = SetStringBit(ParameterInputValueFlags_Left, 9, false);

}

private void OnSwitchButtonOff_Bit10_LeftAction()

{

ParameterInputFlagValue_Bit10_Left = false;

ParameterInputValueFlags_Left = SetStringBit(ParameterInputValueFlags_Left, 10, false);

}

private void OnSwitchButtonOff_Bit11_LeftAction()

{

ParameterInputFlagValue_Bit11_Left = false;

ParameterInputValueFlags_Left = SetStringBit(ParameterInputValueFlags_Left, 11, false);

}

private void OnSwitchButtonOff_Bit12_LeftAction()

{

ParameterInputFlagValue_Bit12_Left = false;

ParameterInputValueFlags_Left = SetStringBit(ParameterInputValueFlags_Left, 12, false);

}

private void OnSwitchButtonOff_Bit13_LeftAction()

{

ParameterInputFlagValue_Bit13_Left = false;

ParameterInputValueFlags_Left = SetStringBit(ParameterInputValueFlags_Left, 13, false);

}

private void OnSwitchButtonOff_Bit14_LeftAction()

{

ParameterInputFlagValue_Bit14_Left = false;

ParameterInputValueFlags_Left = SetStringBit(ParameterInputValueFlags_Left, 14, false);

}

/// <summary>
/// Last Off action. It passes 15, the highest bit number these commands ever hand to SetStringBit.
/// </summary>
private void OnSwitchButtonOff_Bit15_LeftAction()

{

ParameterInputFlagValue_Bit15_Left = false;

ParameterInputValueFlags_Left = SetStringBit(ParameterInputValueFlags_Left, 15, false);

}

/// <summary>
/// Turning bit 0 on sets its switch property to true and stores the flag string that SetStringBit
/// returns for bit 0 and true. Both writes store fixed values instead of toggling, so pressing On
/// twice leaves the same state.
/// </summary>
private void OnSwitchButtonOn_Bit0_LeftAction()

{

ParameterInputFlagValue_Bit0_Left = true;

ParameterInputValueFlags_Left = SetStringBit(ParameterInputValueFlags_Left, 0, true);

}

private void OnSwitchButtonOn_Bit1_LeftAction()

{

ParameterInputFlagValue_Bit1_Left = true;

ParameterInputValueFlags_Left = SetStringBit(ParameterInputValueFlags_Left, 1, true);

}

private void OnSwitchButtonOn_Bit2_LeftAction()

{

ParameterInputFlagValue_Bit2_Left = true;

ParameterInputValueFlags_Left = SetStringBit(ParameterInputValueFlags_Left, 2, true);

}

private void OnSwitchButtonOn_Bit3_LeftAction()

{

ParameterInputFlagValue_Bit3_Left = true;

ParameterInputValueFlags_Left = SetStringBit(ParameterInputValueFlags_Left, 3, true);

}

private void OnSwitchButtonOn_Bit4_LeftAction()

{

ParameterInputFlagValue_Bit4_Left = true;

ParameterInputValueFlags_Left = SetStringBit(ParameterInputValueFlags_Left, 4, true);

}

private void OnSwitchButtonOn_Bit5_LeftAction()

{

ParameterInputFlagValue_Bit5_Left = true;

ParameterInputValueFlags_Left = SetStringBit(ParameterInputValueFlags_Left, 5, true);

}

private void OnSwitchButtonOn_Bit6_LeftAction()

{

ParameterInputFlagValue_Bit6_Left = true;

ParameterInputValueFlags_Left = SetStringBit(ParameterInputValueFlags_Left, 6, true);

}

private void OnSwitchButtonOn_Bit7_LeftAction()

{

ParameterInputFlagValue_Bit7_Left = true;

ParameterInputValueFlags_Left = SetStringBit(ParameterInputValueFlags_Left, 7, true);

}

private void OnSwitchButtonOn_Bit8_LeftAction()

{

ParameterInputFlagValue_Bit8_Left = true;

ParameterInputValueFlags_Left = SetStringBit(ParameterInputValueFlags_Left, 8, true);

}

private void OnSwitchButtonOn_Bit9_LeftAction()

{

ParameterInputFlagValue_Bit9_Left = true;

ParameterInputValueFlags_Left = SetStringBit(ParameterInputValueFlags_Left, 9, true);

}

private void OnSwitchButtonOn_Bit10_LeftAction()

{

ParameterInputFlagValue_Bit10_Left = true;

ParameterInputValueFlags_Left = SetStringBit(ParameterInputValueFlags_Left, 10, true);

}

private void OnSwitchButtonOn_Bit11_LeftAction()

{

ParameterInputFlagValue_Bit11_Left = true;

ParameterInputValueFlags_Left = SetStringBit(ParameterInputValueFlags_Left, 11, true);

}

private void OnSwitchButtonOn_Bit12_LeftAction()

{

ParameterInputFlagValue_Bit12_Left = true;

ParameterInputValueFlags_Left = SetStringBit(ParameterInputValueFlags_Left, 12, true);

}

private void OnSwitchButtonOn_Bit13_LeftAction()

{

ParameterInputFlagValue_Bit13_Left = true;

ParameterInputValueFlags_Left = SetStringBit(ParameterInputValueFlags_Left, 13, true);

}

private void OnSwitchButtonOn_Bit14_LeftAction()

{

ParameterInputFlagValue_Bit14_Left = true;

ParameterInputValueFlags_Left = SetStringBit(ParameterInputValueFlags_Left, 14, true);

}

/// <summary>
/// Last On action, for bit 15. Together with the Off actions, every left bit from 0 to 15 has
/// exactly one action per direction.
/// </summary>
private void OnSwitchButtonOn_Bit15_LeftAction()

{

ParameterInputFlagValue_Bit15_Left = true;

ParameterInputValueFlags_Left = SetStringBit(ParameterInputValueFlags_Left, 15, true);

}

}

}
