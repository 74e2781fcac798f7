/*
 * Loads preset, read-only CAN protocol definitions from files under the application's base
 * directory into entries of CAN_Buses, one method per preset. Every method follows the same path.
 * It checks that the bus index is below CAN_Buses.Count, builds the file path and confirms the
 * file exists. It then loads the file into that bus's CAN_Protocol object through a ref parameter,
 * and finally overwrites the hardware name and speed and zeroes CAN_Editable and
 * CAN_Details_Visible. Each method returns 1 when the preset was applied and 0 otherwise. A
 * missing file shows a message box, while an out-of-range bus index fails silently. The methods
 * share the CAN_Buses collection and the CANSPEED_ constants with the rest of the partial class.
 */
using System.Windows.Forms; 
using System; 
using System.IO; 
using Valralio.DataTypes; 
namespace Valralio.SDM {
public partial class Valralio_Config {
/// <summary>
/// Applies its preset at CANSPEED_500KB. The caller gets 0 both for a bad bus index and for a
/// missing file, so the return value alone cannot tell those two failures apart.
/// </summary>
protected int initialise_can_MEGASQUIRT(int can_bus_no) {
int result = 0;
// The check uses strict greater-than. With CAN_Buses.Count of 2, bus 1 passes but bus 2 fails and
// returns 0 with no message shown.
if (CAN_Buses.Count > can_bus_no) {
// The relative part is concatenated straight onto AppDomain.CurrentDomain.BaseDirectory, so the
// file is looked up beside the application rather than in the current working directory.
string protocol_file = AppDomain.CurrentDomain.BaseDirectory + bv.eia(47854);
// File.Exists returns false instead of throwing for a missing, malformed or inaccessible path. All
// of those take the message-box branch and leave the bus entry untouched.
if (File.Exists(protocol_file)) {
// The entry must already hold a CAN_Protocol. The explicit cast throws InvalidCastException if the
// slot holds some other object type.
CAN_Protocol c_prot = (CAN_Protocol) CAN_Buses[can_bus_no];
// Passed by ref, so the loader may reassign c_prot. The hardware writes below act on whatever
// object c_prot refers to after this call.
CAN_Protocol.Load_Read_Only_Protocol_From_File(protocol_file, ref c_prot);
// Because these writes come after the load, they replace any name, speed, editable or visibility
// values the file put in these fields.
c_prot.hardware.name = bv.eia(47802);
c_prot.hardware.CAN_Speed = CANSPEED_500KB;
c_prot.hardware.CAN_Editable = 0;
c_prot.hardware.CAN_Details_Visible = 0;
result = 1;
} else {
// Blocks until dismissed. Every method in this file passes the same text and caption arguments
// here, so the message is identical whichever preset's file is missing.
MessageBox.Show(bv.eia(47788), bv.eia(31005), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
}
}
return result;
}

/// <summary>
/// Same sequence as the method above with its own file and name, but it sets CANSPEED_1MB instead
/// of CANSPEED_500KB.
/// </summary>
protected int initialise_can_AEM_SERIES2(int can_bus_no) {
int result = 0;
if (CAN_Buses.Count > can_bus_no) {
string protocol_file = AppDomain.CurrentDomain.BaseDirectory + bv.eia(47760);
if (File.Exists(protocol_file)) {
CAN_Protocol c_prot = (CAN_Protocol) CAN_Buses[can_bus_no];
CAN_Protocol.Load_Read_Only_Protocol_From_File(protocol_file, ref c_prot);
c_prot.hardware.name = bv.eia(61441);
c_prot.hardware.CAN_Speed = CANSPEED_1MB;
c_prot.hardware.CAN_Editable = 0;
c_prot.hardware.CAN_Details_Visible = 0;
// Exceptions from the cast or the loader are not caught anywhere in these methods. They propagate
// to the caller instead of producing a 0 return.
result = 1;
} else {
MessageBox.Show(bv.eia(47788), bv.eia(31005), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
}
}
return result;
}

/// <summary>
/// Loads its preset at CANSPEED_500KB, one of the few presets in this file that use the slower
/// constant rather than CANSPEED_1MB.
/// </summary>
protected int initialise_can_BMW_DME_DDE(int can_bus_no) {
int result = 0;
if (CAN_Buses.Count > can_bus_no) {
string protocol_file = AppDomain.CurrentDomain.BaseDirectory + bv.eia(47734);
if (File.Exists(protocol_file)) {
CAN_Protocol c_prot = (CAN_Protocol) CAN_Buses[can_bus_no];
CAN_Protocol.Load_Read_Only_Protocol_From_File(protocol_file, ref c_prot);
// The name argument is separate from the file argument. Only the file decides what protocol gets
// loaded, and this name is written regardless of the file's contents.
c_prot.hardware.name = bv.eia(47694);
c_prot.hardware.CAN_Speed = CANSPEED_500KB;
c_prot.hardware.CAN_Editable = 0;
c_prot.hardware.CAN_Details_Visible = 0;
result = 1;
} else {
MessageBox.Show(bv.eia(47788), bv.eia(31005), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
}
}
return result;
}

/// <summary>
/// 1MB preset. A bad index or a missing file behaves exactly as in the methods above.
/// </summary>
protected int initialise_can_ECUMASTER(int can_bus_no) {
int result = 0;
if (CAN_Buses.Count > can_bus_no) {
string protocol_file = AppDomain.CurrentDomain.BaseDirectory + bv.eia(47676);
if (File.Exists(protocol_file)) {
CAN_Protocol c_prot = (CAN_Protocol) CAN_Buses[can_bus_no];
CAN_Protocol.Load_Read_Only_Protocol_From_File(protocol_file, ref c_prot);
c_prot.hardware.name = bv.eia(61927);
c_prot.hardware.CAN_Speed = CANSPEED_1MB;
// Both flags are written as 0 for every preset in this file, whatever the loaded file contained.
c_prot.hardware.CAN_Editable = 0;
c_prot.hardware.CAN_Details_Visible = 0;
result = 1;
} else {
MessageBox.Show(bv.eia(47788), bv.eia(31005), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
}
}
return result;
}

/// <summary>
/// 1MB preset. Calling it again for the same bus reloads the file into that entry and rewrites the
/// same hardware values.
/// </summary>
protected int initialise_can_EFI_EURO_1_96(int can_bus_no) {
int result = 0;
if (CAN_Buses.Count > can_bus_no) {
string protocol_file = AppDomain.CurrentDomain.BaseDirectory + bv.eia(47626);
if (File.Exists(protocol_file)) {
CAN_Protocol c_prot = (CAN_Protocol) CAN_Buses[can_bus_no];
CAN_Protocol.Load_Read_Only_Protocol_From_File(protocol_file, ref c_prot);
c_prot.hardware.name = bv.eia(48098);
c_prot.hardware.CAN_Speed = CANSPEED_1MB;
c_prot.hardware.CAN_Editable = 0;
c_prot.hardware.CAN_Details_Visible = 0;
result = 1;
} else {
MessageBox.Show(bv.eia(47788), bv.eia(31005), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
}
}
return result;
}

/// <summary>
/// 1MB preset. Only the entry at can_bus_no is read or changed; other entries in CAN_Buses are left
/// as they are.
/// </summary>
protected int initialise_can_EMTRON(int can_bus_no) {
int result = 0;
if (CAN_Buses.Count > can_bus_no) {
string protocol_file = AppDomain.CurrentDomain.BaseDirectory + bv.eia(48080);
if (File.Exists(protocol_file)) {
CAN_Protocol c_prot = (CAN_Protocol) CAN_Buses[can_bus_no];
CAN_Protocol.Load_Read_Only_Protocol_From_File(protocol_file, ref c_prot);
c_prot.hardware.name = bv.eia(61894);
c_prot.hardware.CAN_Speed = CANSPEED_1MB;
c_prot.hardware.CAN_Editable = 0;
c_prot.hardware.CAN_Details_Visible = 0;
// result becomes 1 only after the load and all four hardware writes have run.
result = 1;
} else {
MessageBox.Show(bv.eia(47788), bv.eia(31005), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
}
}
return result;
}

/// <summary>
/// 1MB preset paired with initialise_can_HALTECH_V1 below. The two differ only in the file and name
/// arguments.
/// </summary>
protected int initialise_can_HALTECH_V2(int can_bus_no) {
int result = 0;
if (CAN_Buses.Count > can_bus_no) {
string protocol_file = AppDomain.CurrentDomain.BaseDirectory + bv.eia(48044);
if (File.Exists(protocol_file)) {
CAN_Protocol c_prot = (CAN_Protocol) CAN_Buses[can_bus_no];
CAN_Protocol.Load_Read_Only_Protocol_From_File(protocol_file, ref c_prot);
c_prot.hardware.name = bv.eia(48003);
c_prot.hardware.CAN_Speed = CANSPEED_1MB;
c_prot.hardware.CAN_Editable = 0;
c_prot.hardware.CAN_Details_Visible = 0;
result = 1;
} else {
MessageBox.Show(bv.eia(47788), bv.eia(31005), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
}
}
return result;
}

/// <summary>
/// Counterpart of the V2 method above, with the same speed and a different file and name.
/// </summary>
protected int initialise_can_HALTECH_V1(int can_bus_no) {
int result = 0;
if (CAN_Buses.Count > can_bus_no) {
string protocol_file = AppDomain.CurrentDomain.BaseDirectory + bv.eia(47996);
if (File.Exists(protocol_file)) {
CAN_Protocol c_prot = (CAN_Protocol) CAN_Buses[can_bus_no];
CAN_Protocol.Load_Read_Only_Protocol_From_File(protocol_file, ref c_prot);
c_prot.hardware.name = bv.eia(47955);
c_prot.hardware.CAN_Speed = CANSPEED_1MB;
c_prot.hardware.CAN_Editable = 0;
c_prot.hardware.CAN_Details_Visible = 0;
result = 1;
} else {
MessageBox.Show(bv.eia(47788), bv.eia(31005), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
}
}
return result;
}

/// <summary>
/// 1MB preset. A missing file for this preset leaves the bus holding whatever protocol it had
/// before the call.
/// </summary>
protected int initialise_can_LINK_G4_PLUS(int can_bus_no) {
int result = 0;
if (CAN_Buses.Count > can_bus_no) {
string protocol_file = AppDomain.CurrentDomain.BaseDirectory + bv.eia(47948);
if (File.Exists(protocol_file)) {
CAN_Protocol c_prot = (CAN_Protocol) CAN_Buses[can_bus_no];
CAN_Protocol.Load_Read_Only_Protocol_From_File(protocol_file, ref c_prot);
c_prot.hardware.name = bv.eia(47896);
c_prot.hardware.CAN_Speed = CANSPEED_1MB;
c_prot.hardware.CAN_Editable = 0;
c_prot.hardware.CAN_Details_Visible = 0;
result = 1;
} else {
MessageBox.Show(bv.eia(47788), bv.eia(31005), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
}
}
return result;
}

/// <summary>
/// 1MB preset following the shared load-then-override sequence.
/// </summary>
protected int initialise_can_MaxxEcu(int can_bus_no) {
int result = 0;
if (CAN_Buses.Count > can_bus_no) {
string protocol_file = AppDomain.CurrentDomain.BaseDirectory + bv.eia(47891);
if (File.Exists(protocol_file)) {
CAN_Protocol c_prot = (CAN_Protocol) CAN_Buses[can_bus_no];
CAN_Protocol.Load_Read_Only_Protocol_From_File(protocol_file, ref c_prot);
// The name is written after loading, so a name stored inside this preset's file is not the one
// that remains.
c_prot.hardware.name = bv.eia(56256);
c_prot.hardware.CAN_Speed = CANSPEED_1MB;
c_prot.hardware.CAN_Editable = 0;
c_prot.hardware.CAN_Details_Visible = 0;
result = 1;
} else {
MessageBox.Show(bv.eia(47788), bv.eia(31005), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
}
}
return result;
}

/// <summary>
/// 500KB preset. Success returns exactly 1, so callers should compare against 1 or nonzero.
/// </summary>
protected int initialise_can_MBE_9A(int can_bus_no) {
int result = 0;
if (CAN_Buses.Count > can_bus_no) {
string protocol_file = AppDomain.CurrentDomain.BaseDirectory + bv.eia(47349);
if (File.Exists(protocol_file)) {
CAN_Protocol c_prot = (CAN_Protocol) CAN_Buses[can_bus_no];
CAN_Protocol.Load_Read_Only_Protocol_From_File(protocol_file, ref c_prot);
c_prot.hardware.name = bv.eia(47317);
c_prot.hardware.CAN_Speed = CANSPEED_500KB;
c_prot.hardware.CAN_Editable = 0;
c_prot.hardware.CAN_Details_Visible = 0;
result = 1;
} else {
MessageBox.Show(bv.eia(47788), bv.eia(31005), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
}
}
return result;
}

/// <summary>
/// First of three consecutive presets with the MECTRONIK prefix. All run at 1MB, each with its own
/// file and name argument.
/// </summary>
protected int initialise_can_MECTRONIK_MKE1(int can_bus_no) {
int result = 0;
if (CAN_Buses.Count > can_bus_no) {
string protocol_file = AppDomain.CurrentDomain.BaseDirectory + bv.eia(47306);
if (File.Exists(protocol_file)) {
CAN_Protocol c_prot = (CAN_Protocol) CAN_Buses[can_bus_no];
CAN_Protocol.Load_Read_Only_Protocol_From_File(protocol_file, ref c_prot);
c_prot.hardware.name = bv.eia(61831);
c_prot.hardware.CAN_Speed = CANSPEED_1MB;
c_prot.hardware.CAN_Editable = 0;
c_prot.hardware.CAN_Details_Visible = 0;
result = 1;
} else {
MessageBox.Show(bv.eia(47788), bv.eia(31005), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
}
}
return result;
}

/// <summary>
/// Second of the MECTRONIK presets: same 1MB speed, different file and name.
/// </summary>
protected int initialise_can_MECTRONIK_MKE4(int can_bus_no) {
int result = 0;
if (CAN_Buses.Count > can_bus_no) {
string protocol_file = AppDomain.CurrentDomain.BaseDirectory + bv.eia(47269);
if (File.Exists(protocol_file)) {
CAN_Protocol c_prot = (CAN_Protocol) CAN_Buses[can_bus_no];
CAN_Protocol.Load_Read_Only_Protocol_From_File(protocol_file, ref c_prot);
c_prot.hardware.name = bv.eia(61812);
c_prot.hardware.CAN_Speed = CANSPEED_1MB;
c_prot.hardware.CAN_Editable = 0;
c_prot.hardware.CAN_Details_Visible = 0;
result = 1;
} else {
MessageBox.Show(bv.eia(47788), bv.eia(31005), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
}
}
return result;
}

/// <summary>
/// Third of the MECTRONIK presets, again 1MB.
/// </summary>
protected int initialise_can_MECTRONIK_MKE6(int can_bus_no) {
int result = 0;
if (CAN_Buses.Count > can_bus_no) {
string protocol_file = AppDomain.CurrentDomain.BaseDirectory + bv.eia(47228);
if (File.Exists(protocol_file)) {
CAN_Protocol c_prot = (CAN_Protocol) CAN_Buses[can_bus_no];
CAN_Protocol.Load_Read_Only_Protocol_From_File(protocol_file, ref c_prot);
c_prot.hardware.name = bv.eia(61797);
c_prot.hardware.CAN_Speed = CANSPEED_1MB;
c_prot.hardware.CAN_Editable = 0;
c_prot.hardware.CAN_Details_Visible = 0;
result = 1;
} else {
MessageBox.Show(bv.eia(47788), bv.eia(31005), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
}
}
return result;
}

/// <summary>
/// 1MB preset, separate from the MOTEC_LTC and Motec_M800 methods further down, which load other
/// files.
/// </summary>
protected int initialise_can_MOTEC_M1(int can_bus_no) {
int result = 0;
if (CAN_Buses.Count > can_bus_no) {
string protocol_file = AppDomain.CurrentDomain.BaseDirectory + bv.eia(47191);
if (File.Exists(protocol_file)) {
CAN_Protocol c_prot = (CAN_Protocol) CAN_Buses[can_bus_no];
CAN_Protocol.Load_Read_Only_Protocol_From_File(protocol_file, ref c_prot);
c_prot.hardware.name = bv.eia(61731);
c_prot.hardware.CAN_Speed = CANSPEED_1MB;
c_prot.hardware.CAN_Editable = 0;
c_prot.hardware.CAN_Details_Visible = 0;
result = 1;
} else {
MessageBox.Show(bv.eia(47788), bv.eia(31005), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
}
}
return result;
}

/// <summary>
/// 500KB preset.
/// </summary>
protected int initialise_can_SC_TORNADO(int can_bus_no) {
int result = 0;
if (CAN_Buses.Count > can_bus_no) {
string protocol_file = AppDomain.CurrentDomain.BaseDirectory + bv.eia(47128);
if (File.Exists(protocol_file)) {
CAN_Protocol c_prot = (CAN_Protocol) CAN_Buses[can_bus_no];
CAN_Protocol.Load_Read_Only_Protocol_From_File(protocol_file, ref c_prot);
c_prot.hardware.name = bv.eia(61722);
// One of the presets written with CANSPEED_500KB, overriding whatever speed the file set.
c_prot.hardware.CAN_Speed = CANSPEED_500KB;
c_prot.hardware.CAN_Editable = 0;
c_prot.hardware.CAN_Details_Visible = 0;
result = 1;
} else {
MessageBox.Show(bv.eia(47788), bv.eia(31005), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
}
}
return result;
}

/// <summary>
/// 1MB preset.
/// </summary>
protected int initialise_can_SYBELE(int can_bus_no) {
int result = 0;
if (CAN_Buses.Count > can_bus_no) {
string protocol_file = AppDomain.CurrentDomain.BaseDirectory + bv.eia(47615);
if (File.Exists(protocol_file)) {
CAN_Protocol c_prot = (CAN_Protocol) CAN_Buses[can_bus_no];
CAN_Protocol.Load_Read_Only_Protocol_From_File(protocol_file, ref c_prot);
c_prot.hardware.name = bv.eia(47582);
c_prot.hardware.CAN_Speed = CANSPEED_1MB;
c_prot.hardware.CAN_Editable = 0;
c_prot.hardware.CAN_Details_Visible = 0;
result = 1;
} else {
MessageBox.Show(bv.eia(47788), bv.eia(31005), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
}
}
return result;
}

/// <summary>
/// First of three methods with the syvecs prefix. All use 1MB and differ in file and name.
/// </summary>
protected int initialise_can_syvecs_350Z(int can_bus_no) {
int result = 0;
if (CAN_Buses.Count > can_bus_no) {
string protocol_file = AppDomain.CurrentDomain.BaseDirectory + bv.eia(47575);
if (File.Exists(protocol_file)) {
CAN_Protocol c_prot = (CAN_Protocol) CAN_Buses[can_bus_no];
CAN_Protocol.Load_Read_Only_Protocol_From_File(protocol_file, ref c_prot);
c_prot.hardware.name = bv.eia(61708);
c_prot.hardware.CAN_Speed = CANSPEED_1MB;
c_prot.hardware.CAN_Editable = 0;
c_prot.hardware.CAN_Details_Visible = 0;
result = 1;
} else {
MessageBox.Show(bv.eia(47788), bv.eia(31005), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
}
}
return result;
}

/// <summary>
/// Second syvecs preset, 1MB.
/// </summary>
protected int initialise_can_syvecs_GTR(int can_bus_no) {
int result = 0;
if (CAN_Buses.Count > can_bus_no) {
string protocol_file = AppDomain.CurrentDomain.BaseDirectory + bv.eia(47533);
if (File.Exists(protocol_file)) {
CAN_Protocol c_prot = (CAN_Protocol) CAN_Buses[can_bus_no];
CAN_Protocol.Load_Read_Only_Protocol_From_File(protocol_file, ref c_prot);
c_prot.hardware.name = bv.eia(63220);
c_prot.hardware.CAN_Speed = CANSPEED_1MB;
c_prot.hardware.CAN_Editable = 0;
c_prot.hardware.CAN_Details_Visible = 0;
result = 1;
} else {
MessageBox.Show(bv.eia(47788), bv.eia(31005), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
}
}
return result;
}

/// <summary>
/// Third syvecs preset, 1MB.
/// </summary>
protected int initialise_can_syvecs_VALRALIO(int can_bus_no) {
int result = 0;
if (CAN_Buses.Count > can_bus_no) {
string protocol_file = AppDomain.CurrentDomain.BaseDirectory + bv.eia(47488);
if (File.Exists(protocol_file)) {
CAN_Protocol c_prot = (CAN_Protocol) CAN_Buses[can_bus_no];
CAN_Protocol.Load_Read_Only_Protocol_From_File(protocol_file, ref c_prot);
c_prot.hardware.name = bv.eia(63201);
c_prot.hardware.CAN_Speed = CANSPEED_1MB;
c_prot.hardware.CAN_Editable = 0;
c_prot.hardware.CAN_Details_Visible = 0;
result = 1;
} else {
MessageBox.Show(bv.eia(47788), bv.eia(31005), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
}
}
return result;
}

/// <summary>
/// 1MB preset with its own file and name argument.
/// </summary>
protected int initialise_can_VALRALIO_KNOCK(int can_bus_no) {
int result = 0;
if (CAN_Buses.Count > can_bus_no) {
string protocol_file = AppDomain.CurrentDomain.BaseDirectory + bv.eia(47444);
if (File.Exists(protocol_file)) {
CAN_Protocol c_prot = (CAN_Protocol) CAN_Buses[can_bus_no];
CAN_Protocol.Load_Read_Only_Protocol_From_File(protocol_file, ref c_prot);
c_prot.hardware.name = bv.eia(63197);
c_prot.hardware.CAN_Speed = CANSPEED_1MB;
c_prot.hardware.CAN_Editable = 0;
c_prot.hardware.CAN_Details_Visible = 0;
result = 1;
} else {
MessageBox.Show(bv.eia(47788), bv.eia(31005), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
}
}
return result;
}

/// <summary>
/// 1MB preset. Of the AEM-prefixed methods, this one and AEM_SERIES2 use 1MB while AEM_INFINITY
/// uses 500KB.
/// </summary>
protected int initialise_can_AEM_4CH_WIDEBAND(int can_bus_no) {
int result = 0;
if (CAN_Buses.Count > can_bus_no) {
string protocol_file = AppDomain.CurrentDomain.BaseDirectory + bv.eia(47395);
if (File.Exists(protocol_file)) {
CAN_Protocol c_prot = (CAN_Protocol) CAN_Buses[can_bus_no];
CAN_Protocol.Load_Read_Only_Protocol_From_File(protocol_file, ref c_prot);
c_prot.hardware.name = bv.eia(63182);
c_prot.hardware.CAN_Speed = CANSPEED_1MB;
c_prot.hardware.CAN_Editable = 0;
c_prot.hardware.CAN_Details_Visible = 0;
result = 1;
} else {
MessageBox.Show(bv.eia(47788), bv.eia(31005), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
}
}
return result;
}

/// <summary>
/// 1MB preset with its own file and name argument.
/// </summary>
protected int initialise_can_MOTEC_LTC(int can_bus_no) {
int result = 0;
if (CAN_Buses.Count > can_bus_no) {
string protocol_file = AppDomain.CurrentDomain.BaseDirectory + bv.eia(48892);
if (File.Exists(protocol_file)) {
CAN_Protocol c_prot = (CAN_Protocol) CAN_Buses[can_bus_no];
CAN_Protocol.Load_Read_Only_Protocol_From_File(protocol_file, ref c_prot);
c_prot.hardware.name = bv.eia(63153);
c_prot.hardware.CAN_Speed = CANSPEED_1MB;
c_prot.hardware.CAN_Editable = 0;
c_prot.hardware.CAN_Details_Visible = 0;
result = 1;
} else {
MessageBox.Show(bv.eia(47788), bv.eia(31005), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
}
}
return result;
}

/// <summary>
/// 500KB preset.
/// </summary>
protected int initialise_can_BOSCH_ABS(int can_bus_no) {
int result = 0;
if (CAN_Buses.Count > can_bus_no) {
string protocol_file = AppDomain.CurrentDomain.BaseDirectory + bv.eia(48848);
if (File.Exists(protocol_file)) {
CAN_Protocol c_prot = (CAN_Protocol) CAN_Buses[can_bus_no];
CAN_Protocol.Load_Read_Only_Protocol_From_File(protocol_file, ref c_prot);
c_prot.hardware.name = bv.eia(48820);
c_prot.hardware.CAN_Speed = CANSPEED_500KB;
c_prot.hardware.CAN_Editable = 0;
c_prot.hardware.CAN_Details_Visible = 0;
result = 1;
} else {
MessageBox.Show(bv.eia(47788), bv.eia(31005), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
}
}
return result;
}

/// <summary>
/// 1MB preset.
/// </summary>
protected int initialise_can_HP_Powerbox(int can_bus_no) {
int result = 0;
if (CAN_Buses.Count > can_bus_no) {
string protocol_file = AppDomain.CurrentDomain.BaseDirectory + bv.eia(48814);
if (File.Exists(protocol_file)) {
CAN_Protocol c_prot = (CAN_Protocol) CAN_Buses[can_bus_no];
CAN_Protocol.Load_Read_Only_Protocol_From_File(protocol_file, ref c_prot);
c_prot.hardware.name = bv.eia(48772);
c_prot.hardware.CAN_Speed = CANSPEED_1MB;
c_prot.hardware.CAN_Editable = 0;
c_prot.hardware.CAN_Details_Visible = 0;
result = 1;
} else {
MessageBox.Show(bv.eia(47788), bv.eia(31005), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
}
}
return result;
}

/// <summary>
/// 500KB preset, unlike the other AEM-prefixed methods, which set CANSPEED_1MB.
/// </summary>
protected int initialise_can_AEM_INFINITY(int can_bus_no) {
int result = 0;
if (CAN_Buses.Count > can_bus_no) {
string protocol_file = AppDomain.CurrentDomain.BaseDirectory + bv.eia(48752);
if (File.Exists(protocol_file)) {
CAN_Protocol c_prot = (CAN_Protocol) CAN_Buses[can_bus_no];
CAN_Protocol.Load_Read_Only_Protocol_From_File(protocol_file, ref c_prot);
c_prot.hardware.name = bv.eia(48713);
c_prot.hardware.CAN_Speed = CANSPEED_500KB;
c_prot.hardware.CAN_Editable = 0;
c_prot.hardware.CAN_Details_Visible = 0;
result = 1;
} else {
MessageBox.Show(bv.eia(47788), bv.eia(31005), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
}
}
return result;
}

/// <summary>
/// 1MB preset.
/// </summary>
protected int initialise_can_DTA_S(int can_bus_no) {
int result = 0;
if (CAN_Buses.Count > can_bus_no) {
string protocol_file = AppDomain.CurrentDomain.BaseDirectory + bv.eia(48708);
if (File.Exists(protocol_file)) {
CAN_Protocol c_prot = (CAN_Protocol) CAN_Buses[can_bus_no];
CAN_Protocol.Load_Read_Only_Protocol_From_File(protocol_file, ref c_prot);
c_prot.hardware.name = bv.eia(61921);
c_prot.hardware.CAN_Speed = CANSPEED_1MB;
c_prot.hardware.CAN_Editable = 0;
c_prot.hardware.CAN_Details_Visible = 0;
result = 1;
} else {
MessageBox.Show(bv.eia(47788), bv.eia(31005), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
}
}
return result;
}

/// <summary>
/// Passes the same name argument, 49138, as the small_uSDM method below. After either call the bus
/// carries the same hardware name, and only the loaded file differs.
/// </summary>
protected int initialise_can_Motec_M800_Dataset3(int can_bus_no) {
int result = 0;
if (CAN_Buses.Count > can_bus_no) {
string protocol_file = AppDomain.CurrentDomain.BaseDirectory + bv.eia(48676);
if (File.Exists(protocol_file)) {
CAN_Protocol c_prot = (CAN_Protocol) CAN_Buses[can_bus_no];
CAN_Protocol.Load_Read_Only_Protocol_From_File(protocol_file, ref c_prot);
c_prot.hardware.name = bv.eia(49138);
c_prot.hardware.CAN_Speed = CANSPEED_1MB;
c_prot.hardware.CAN_Editable = 0;
c_prot.hardware.CAN_Details_Visible = 0;
result = 1;
} else {
MessageBox.Show(bv.eia(47788), bv.eia(31005), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
}
}
return result;
}

/// <summary>
/// Same name and speed as the method above but loads a different file. The hardware name alone
/// cannot show which of the two variants is on the bus.
/// </summary>
protected int initialise_can_Motec_M800_Dataset3_small_uSDM(int can_bus_no) {
int result = 0;
if (CAN_Buses.Count > can_bus_no) {
string protocol_file = AppDomain.CurrentDomain.BaseDirectory + bv.eia(49123);
if (File.Exists(protocol_file)) {
CAN_Protocol c_prot = (CAN_Protocol) CAN_Buses[can_bus_no];
CAN_Protocol.Load_Read_Only_Protocol_From_File(protocol_file, ref c_prot);
c_prot.hardware.name = bv.eia(49138);
c_prot.hardware.CAN_Speed = CANSPEED_1MB;
c_prot.hardware.CAN_Editable = 0;
c_prot.hardware.CAN_Details_Visible = 0;
result = 1;
} else {
MessageBox.Show(bv.eia(47788), bv.eia(31005), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
}
}
return result;
}

/// <summary>
/// Differs from every other preset here in two ways. It also writes CAN_Extended_ID, and on success
/// it shows an extra message box before returning 1.
/// </summary>
protected int initialise_ISO15765(int can_bus_no) {
int result = 0;
if (CAN_Buses.Count > can_bus_no) {
string protocol_file = AppDomain.CurrentDomain.BaseDirectory + bv.eia(49066);
if (File.Exists(protocol_file)) {
CAN_Protocol c_prot = (CAN_Protocol) CAN_Buses[can_bus_no];
CAN_Protocol.Load_Read_Only_Protocol_From_File(protocol_file, ref c_prot);
c_prot.hardware.name = bv.eia(49039);
c_prot.hardware.CAN_Speed = CANSPEED_500KB;
// Only this preset writes CAN_Extended_ID. For all other presets that field keeps whatever value
// the load left in it.
c_prot.hardware.CAN_Extended_ID = 0;
c_prot.hardware.CAN_Editable = 0;
c_prot.hardware.CAN_Details_Visible = 0;
result = 1;
// Shown only on success, after result is already 1. Because it blocks until dismissed, the caller
// does not receive the result until the user clicks OK.
MessageBox.Show(bv.eia(49021), bv.eia(4909), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
} else {
MessageBox.Show(bv.eia(47788), bv.eia(31005), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
}
}
return result;
}

/// <summary>
/// 1MB preset. It shares no file or name argument with the EFI_EURO_1_96 method above.
/// </summary>
protected int initialise_can_EFI_EURO4(int can_bus_no) {
int result = 0;
if (CAN_Buses.Count > can_bus_no) {
string protocol_file = AppDomain.CurrentDomain.BaseDirectory + bv.eia(48281);
if (File.Exists(protocol_file)) {
CAN_Protocol c_prot = (CAN_Protocol) CAN_Buses[can_bus_no];
CAN_Protocol.Load_Read_Only_Protocol_From_File(protocol_file, ref c_prot);
c_prot.hardware.name = bv.eia(48244);
c_prot.hardware.CAN_Speed = CANSPEED_1MB;
c_prot.hardware.CAN_Editable = 0;
c_prot.hardware.CAN_Details_Visible = 0;
result = 1;
} else {
MessageBox.Show(bv.eia(47788), bv.eia(31005), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
}
}
return result;
}
}
}
