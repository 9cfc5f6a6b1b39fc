/*
 * Runs a small audio track player for Windows CE devices and desktop .NET. A main form with play,
 * seek, volume and lock buttons drives an FMOD player object, and a menu form edits options and
 * picks from a list of recent tracks. The constructor builds all controls in initialize, sets
 * string-typed globals, then app_start loads message texts, options and the recent-track list from
 * text files beside the executable and resumes the last track. State is shared through fields:
 * var__main_recent holds up to ten "path|position" entries with the current track first,
 * var__main_opc holds option values and var__main_msg holds UI texts. A one-second timer updates
 * the counter and progress bar and, at track end, applies the delete, move and play-next options;
 * closing the main form writes the recent list back to disk.
 */
namespace Dbasic {
using System;
using System.Windows.Forms;
using System.Collections;
using System.Threading;
using System.Reflection;
using System.Globalization;
using System.Drawing;

public class b4p {
  public const double fixX=1,fixY=1;
  /// <summary>
  /// Every number in this class is parsed and formatted with this en-US culture, built with user
  /// overrides off, so stored positions, lengths and option steps always use '.' as the decimal
  /// separator whatever the device locale.
  /// </summary>
  public static CultureInfo cul=new CultureInfo("en-US",false);
  /// <summary>
  /// Screen scale factors; winabout multiplies its 52-pixel bottom margin by scaleY. Nothing in
  /// this class changes them from 1.
  /// </summary>
  public static double scaleX=1,scaleY=1;
  public static bool autoScale=false;

  public System.Drawing.Color transColor =System.Drawing.Color.Violet;
  public System.Drawing.SolidBrush foreBrush=new System.Drawing.SolidBrush(System.Drawing.Color.Violet);
  public Dbasic.EnhancedControls.CEnhancedForm mainForm,shownForm;
  public Dbasic.EnhancedControls.CEnhancedObject	CEnhancedObject;
  /// <summary>
  /// Maps each sub's full name, for example "__main_btnplay_click", to a delegate; initialize fills
  /// it once, choosing del0, del1 or del2 by the sub's parameter count.
  /// </summary>
  public Hashtable htSubs=new Hashtable();
  /// <summary>
  /// Registry of forms, controls and helper objects by name. ShowError and CloseProgram walk it to
  /// pause timers and dispose objects, and winabout and btnabout_click look controls up in it by
  /// key.
  /// </summary>
  public CHtControls htControls=new CHtControls();
  public System.Text.ASCIIEncoding ae=new System.Text.ASCIIEncoding();
  public string sender="";
  public CaseInsensitiveComparer caseNotCompare =new System.Collections.CaseInsensitiveComparer();
  public Comparer	caseCompare		=Comparer.Default;
  public CCompareNumbers numbersCompare	=new CCompareNumbers();
  /// <summary>
  /// Open file readers and writers keyed by a handle name such as "_main_flast"; each loader closes
  /// and removes its entry when it finishes, and CloseProgram closes any that are left.
  /// </summary>
  public Hashtable htStreams=new Hashtable();
  Random rnd=new Random();
  /// <summary>
  /// Set once the user declines to continue after an error, or by CloseProgram; from then on
  /// ShowError returns true at once without showing another box.
  /// </summary>
  public bool quitFlag=false;
  Other Other;
    
  /// <summary>
  /// Every sub takes only strings and returns a string (empty for plain subs), so these four
  /// delegate types cover subs with zero to three arguments.
  /// </summary>
  public delegate string del0();
  public delegate string del1(string a);
  public delegate string del2(string a,string b);
  public delegate string del3(string a,string b,string c);
  object[] localVars;

  public string dateFormat="MM/dd/yyyy";
  public string timeFormat="HH:mm";

  public string b4pdir;
  /// <summary>
  /// Holds "true" or "false" as text; the constructor decides it from the assembly path prefix and
  /// the platform and also stores it as a bool in a thread data slot.
  /// </summary>
  public static string cPPC;
  static void Main(string[] args){new b4p(args);}

  public Thread tdRunning;
  /// <summary>
  /// Last exception caught by a sub that retries through its err_main_* flag; the retry path shows
  /// a fixed message from var__main_msg instead of this exception's text.
  /// </summary>
  public Exception lastError;

  string[] var__main_args;
  Dbasic.EnhancedControls.CEnhancedForm __menu_frmmenu;
  Dbasic.EnhancedControls.CEnhancedButton __menu_btnok;
  Dbasic.EnhancedControls.CEnhancedButton __menu_btnmult;
  Dbasic.EnhancedControls.CEnhancedButton __menu_btnmore;
  Dbasic.EnhancedControls.CEnhancedButton __menu_btnless;
  Dbasic.EnhancedControls.CEnhancedListBox __menu_lbxmenu;
  Dbasic.EnhancedControls.CEnhancedForm __main_frmvpp;
  Dbasic.EnhancedControls.CEnhancedLabel __main_lbltrack;
  Dbasic.EnhancedControls.CEnhancedButton __main_btnend;
  Dbasic.EnhancedControls.CEnhancedButton __main_btnlock1;
  Dbasic.EnhancedControls.CEnhancedButton __main_btnmenu;
  Dbasic.EnhancedControls.CEnhancedButton __main_btnlock2;
  Dbasic.EnhancedControls.CEnhancedButton __main_btnlock;
  Dbasic.EnhancedControls.CEnhancedButton __main_btnvolinc;
  Dbasic.EnhancedControls.CEnhancedButton __main_btnvoldec;
  Dbasic.EnhancedControls.CEnhancedButton __main_btnopen;
  Dbasic.EnhancedControls.CEnhancedButton __main_btnexit;
  Dbasic.EnhancedControls.CEnhancedButton __main_btn15mf;
  Dbasic.EnhancedControls.CEnhancedButton __main_btn3mf;
  Dbasic.EnhancedControls.CEnhancedButton __main_btn3mb;
  Dbasic.EnhancedControls.CEnhancedButton __main_btn15mb;
  Dbasic.EnhancedControls.CEnhancedButton __main_btn0;
  Dbasic.EnhancedControls.CEnhancedButton __main_btn20f;
  Dbasic.EnhancedControls.CEnhancedButton __main_btn20b;
  Dbasic.EnhancedControls.CEnhancedButton __main_btn3b;
  Dbasic.EnhancedControls.CEnhancedLabel __main_lblcounter;
  Dbasic.EnhancedControls.CEnhancedTimer __main_timer1;
  Dbasic.EnhancedControls.CEnhancedButton __main_btn3f;
  Dbasic.EnhancedControls.CEnhancedButton __main_btnplay;
  System.Windows.Forms.OpenFileDialog __main_opendialog1;
  /// <summary>
  /// Scratch list: play_next passes its name to Other.FileSearch for each file pattern, then sorts
  /// and scans it, so its contents only matter until the next search.
  /// </summary>
  System.Collections.ArrayList __main_arlfiles;
  Dbasic.EnhancedControls.CEnhancedTimer __main_timerlock;
  FMOD.FMOD __main_fmod;
  System.Hardware __main_hardware;
  global::ProgressBar.ProgressBar __main_pbar;
  global::ProgressBar.ProgressBar __main_volbar;
  FilesEx.FilesEx __main_filesex1;
  string[] var__main_recent;
  /// <summary>
  /// Slot 0 of var__main_recent split on '|': [0] is the full path and [1] the saved position in
  /// the FMOD object's position units.
  /// </summary>
  string[] var__main_current;
  string[] var__main_recent_aux;
  /// <summary>
  /// Twenty-nine UI texts by index, loaded line by line from the text file or from the built-in
  /// defaults; for example 0 and 1 are the play and pause captions and 7 is the folder name for
  /// listened tracks.
  /// </summary>
  string[] var__main_msg;
  /// <summary>
  /// Options by index: 0 language code; 1 ask before delete, 2 move finished file, 3 auto play next
  /// ("1" on, anything else off); 4 and 5 small and large seek in seconds; 6 and 7 small and large
  /// seek in minutes. Only indexes 0 to 7 are loaded and saved.
  /// </summary>
  string[] var__main_opc;
  /// <summary>
  /// One flag per sub that retries after an exception: 0 normally, otherwise the errortag of the
  /// step that failed. The catch block stores the tag and calls the sub again; that second call
  /// sees the flag, clears it and takes its fallback path (a message, defaults or a skipped step)
  /// instead of repeating the failing step.
  /// </summary>
  int err_main_load_opened_tracks;
  int err_main_play_track;
  int err_main_move_file;
  int err_main_trydelete;
  int err_main_reposition;
  int err_main_frmvpp_close;
  int err_main_save_options;
  int err_main_load_options;
  int err_main_load_texts;
  /// <summary>
  /// Doubles as the menu list's mode: "true" while the options list is shown and current, "false"
  /// when it must be rebuilt or while the recent-track list is on screen; lbxmenu_selectionchanged
  /// dispatches on it.
  /// </summary>
  string var__menu_menu_filled="";
  string var__menu_new_value="";
  /// <summary>
  /// Options index (4 to 7) that the +, − and OK buttons are editing, kept as text like every other
  /// variable.
  /// </summary>
  string var__menu_lbx_position="";
  /// <summary>
  /// Step applied by the + and − menu buttons, "1" or "5", toggled by btnmult_click.
  /// </summary>
  string var__menu_mult="";
  string var__main_track="";
  string var__main_file_track="";
  string var__main_counter="";
  string var__main_length="";
  string var__main_length_sec="";
  string var__main_length_time="";
  string var__main_playing="";
  /// <summary>
  /// Position units per second of the current track, Length1 divided by the length in seconds;
  /// reposition and formattime convert between seconds and position units with it.
  /// </summary>
  string var__main_nbps="";
  string var__main_clast="";
  string var__main_cpref="";
  string var__main_cmsg="";
  string var__main_file2delete="";
  string var__main_lock1="";
  string var__main_lock2="";
  /// <summary>
  /// Ticks left before timer1_tick redraws the progress bar.
  /// </summary>
  string var__main_bar_refresh_counter="";
  string var__main_msg_move="";
  string var__main_msg_moving="";
  
  /// <summary>
  /// Builds the program in a fixed order: path and platform detection, thread data slots,
  /// initialize (subs and controls), _globals (variable defaults, which need b4pdir), then
  /// app_start, which uses both, and finally the message loop. Any exception escaping these steps
  /// ends in one "Error loading program" box and the constructor returns, so Main exits.
  /// </summary>
  public b4p(string[] args){
	  try{
		CEnhancedObject=new Dbasic.EnhancedControls.CEnhancedObject(this);
		Other=new Other(this);
		tdRunning=System.Threading.Thread.CurrentThread;
		// The directory taken from the CodeBase URI can still carry a "file:" prefix on desktop
		// platforms, which the branches below strip before b4pdir is used as a folder.
		b4pdir=System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase);
		// Starts as "true"; only a "file:\" prefix on a non-CE platform or a "file:/" prefix
		// switch it to "false".
		cPPC="true";
		if(b4pdir.StartsWith("file:\\")){
			// Removes the six characters of "file:\" so b4pdir becomes a plain local directory
			// path.
			b4pdir=b4pdir.Remove(0,6);
			if(System.Environment.OSVersion.Platform!=PlatformID.WinCE){cPPC="false";}
		}
		// Mono on Linux gives "file:/dir": the five-character prefix goes, and it is a desktop.
		else if(b4pdir.StartsWith("file:/")){b4pdir=b4pdir.Remove(0,5);cPPC="false";}
		// bool.Parse accepts only "true" or "false", which the lines above guarantee for cPPC.
		Thread.SetData(Thread.GetNamedDataSlot("cPPC"),bool.Parse(cPPC));
		Thread.SetData(Thread.GetNamedDataSlot("optimized"),true);
		Thread.SetData(Thread.GetNamedDataSlot("b4p"),this);
		Thread.SetData(Thread.GetNamedDataSlot("version"),6.9);
		var__main_args=args;
		initialize();
		this._globals();
		__main_app_start();
		// Application.Run blocks until shownForm closes; if no form has been shown, shownForm is
		// null and the program ends when the constructor returns.
		if(shownForm!=null){Application.Run(shownForm);}
	}catch(Exception e){
		MessageBox.Show("Error loading program.\n"+e.Message,"Basic4ppc",MessageBoxButtons.OK,MessageBoxIcon.Stop,MessageBoxDefaultButton.Button1);
	}
  }

  /// <summary>
  /// Gives every user variable its starting value as text: numbers and booleans are all stored as
  /// strings and parsed with cul where used. Array sizes fix the layouts: ten recent slots, two
  /// parts of the current entry, 29 texts and ten option slots.
  /// </summary>
  string _globals(){
// Globals
// User variables
var__menu_menu_filled="false";
var__menu_new_value="0";
var__menu_lbx_position="0";
var__menu_mult="1";
var__main_track="";
var__main_file_track="";
var__main_counter="0";
var__main_length="0";
var__main_length_sec="0";
var__main_length_time="";
var__main_playing="false";
var__main_nbps="0";
var__main_recent=new string[10];
var__main_current=new string[2];
var__main_recent_aux=new string[2];
var__main_msg=new string[29];
var__main_opc=new string[10];
// These paths are absolute, b4pdir plus a file name. The later Path.Combine(b4pdir, ...) calls
// therefore get a rooted second argument and return it unchanged.
var__main_clast=b4pdir+"\\vpp_last.txt";
var__main_cpref=b4pdir+"\\vpp_pref.txt";
var__main_cmsg=b4pdir+"\\vpp_msg.txt";
var__main_file2delete="";
var__main_lock1="false";
var__main_lock2="false";
// Starting at "1" makes the first timer tick redraw the progress bar at once; after that the
// counter runs from 10 down to 0.
var__main_bar_refresh_counter="1";
var__main_msg_moving="";
//
return "";
  }
  


//
// END BASIC4PPC GLOBALS INITIALIZATION
//


string __menu_mymenu(){
// Shows the menu form, builds the options list if it needs it, and resets the +/- step to 1 for
// each visit; the x1/x5 caption itself is only refreshed when get_value opens the editor.
try{
__menu_frmmenu.show();
__menu_menudisplay();
var__menu_mult="1";
return "";
}catch(Exception e){ShowError(e,"_menu_mymenu");return "";}
}
string __menu_menudisplay(){
string var__menu_menu_str="";
try{
// Rebuilds the eleven entries only when menu_filled is not "true", so repeated calls just refresh.
// Row order must match the case labels in mymenuchoice: 0 recent tracks, 1 to 3 toggles, 4 to 7
// seek steps followed by their current values, 8 save, 9 back, 10 about.
if (!(var__menu_menu_filled.ToLower(cul)=="true")){
__menu_lbxmenu.Items.Clear();
__menu_lbxmenu.Font=new Font(__menu_lbxmenu.Font.Name,15,__menu_lbxmenu.Font.Style);
__menu_lbxmenu.Items.Add(var__main_msg[11]??"");
// A toggle reads as on only when its option is exactly "1"; with opc[1]="0" and the default texts
// the row reads "NO Ask if Delete".
if (LCompareEqual(var__main_opc[1]??"","1"))var__menu_menu_str="";
else var__menu_menu_str="NO ";
__menu_lbxmenu.Items.Add(var__menu_menu_str+var__main_msg[14]);
if (LCompareEqual(var__main_opc[2]??"","1"))var__menu_menu_str="";
else var__menu_menu_str="NO ";
__menu_lbxmenu.Items.Add(var__menu_menu_str+var__main_msg_move);
if (LCompareEqual(var__main_opc[3]??"","1"))var__menu_menu_str="";
else var__menu_menu_str="NO ";
__menu_lbxmenu.Items.Add(var__menu_menu_str+var__main_msg[18]);
__menu_lbxmenu.Items.Add(var__main_msg[20]+" "+var__main_opc[4]);
__menu_lbxmenu.Items.Add(var__main_msg[21]+" "+var__main_opc[5]);
__menu_lbxmenu.Items.Add(var__main_msg[22]+" "+var__main_opc[6]);
__menu_lbxmenu.Items.Add(var__main_msg[23]+" "+var__main_opc[7]);
__menu_lbxmenu.Items.Add(var__main_msg[25]??"");
__menu_lbxmenu.Items.Add(var__main_msg[12]??"");
__menu_lbxmenu.Items.Add(var__main_msg[28]??"");
}
__menu_lbxmenu.Refresh();
// Set after every call, rebuilt or not, so the next selection goes to mymenuchoice rather than
// recentchoice.
var__menu_menu_filled="true";
return "";
}catch(Exception e){ShowError(e,"_menu_menudisplay");return "";}
}
string __menu_lbxmenu_selectionchanged(string var__menu_index,string var__menu_value){
try{
// menu_filled tells which list is on screen: the options list routes the row to mymenuchoice, the
// recent list routes it to recentchoice.
if (((var__menu_menu_filled).ToLower(cul)=="true"))__menu_mymenuchoice(var__menu_index,var__menu_value);
else __menu_recentchoice(var__menu_index);
return "";
}catch(Exception e){ShowError(e,"_menu_lbxmenu_selectionchanged");return "";}
}
string __menu_mymenuchoice(string var__menu_index,string var__menu_value){
try{
// An empty index counts as row 0. Rows 1 to 3 flip their option and force a rebuild so the "NO "
// prefix follows; any value other than "0", even "@eof@", flips to "0". Rows 4 to 7 remember the
// row and open the +/- editor. All changes stay in memory until row 8 saves them.
switch(var__menu_index=="" ? "0" : var__menu_index) {
case "0":
__menu_menurecent();
break;
case "1":
if(LCompareEqual(var__main_opc[1]??"","0")){var__main_opc[1]="1";}
else{var__main_opc[1]="0";}
var__menu_menu_filled="false";
__menu_menudisplay();
break;
case "2":
if(LCompareEqual(var__main_opc[2]??"","0")){var__main_opc[2]="1";}
else{var__main_opc[2]="0";}
var__menu_menu_filled="false";
__menu_menudisplay();
break;
case "3":
if(LCompareEqual(var__main_opc[3]??"","0")){var__main_opc[3]="1";}
else{var__main_opc[3]="0";}
var__menu_menu_filled="false";
__menu_menudisplay();
break;
case "4":
var__menu_lbx_position="4";
__menu_get_value();
break;
case "5":
var__menu_lbx_position="5";
__menu_get_value();
break;
case "6":
var__menu_lbx_position="6";
__menu_get_value();
break;
case "7":
var__menu_lbx_position="7";
__menu_get_value();
break;
case "8":
__main_save_options();
break;
case "9":
__main_frmvpp.show();
break;
case "10":
__menu_winabout();
break;
// Back (row 9) and any row without a case both bring the player form forward.
default:
__main_frmvpp.show();
break;
}
return "";
}catch(Exception e){ShowError(e,"_menu_mymenuchoice");return "";}
}
string __menu_menurecent(){
try{
// Purges entries whose files no longer exist first, so only playable tracks are listed. Row 0 is
// "Cancel" and rows 1 to 9 show the file names of recent[1..9]; slot 0, the current track, is not
// offered.
__main_purge_tracks();
// With no second entry there is nothing to switch to: the empty-list text is shown and, because
// menu_filled is still "true", the options list stays active.
if(LCompareEqual(var__main_recent[1]??"","")){
MessageBox.Show(var__main_msg[13]??"","",MessageBoxButtons.OK,MessageBoxIcon.Question,MessageBoxDefaultButton.Button1);
return "";
}
// Switching menu_filled to "false" routes the next selection to recentchoice with the row number,
// which equals the recent slot number.
var__menu_menu_filled="false";
__menu_lbxmenu.Items.Clear();
__menu_lbxmenu.Font=new Font(__menu_lbxmenu.Font.Name,14,__menu_lbxmenu.Font.Style);
__menu_lbxmenu.Items.Add("Cancel");
for(int var__menu_i=1;var__menu_i<=9;var__menu_i++){
// An empty slot splits to a single empty string, so it shows as a blank row instead of failing.
var__main_recent_aux=(var__main_recent[var__menu_i]??"").Split('|');
__menu_lbxmenu.Items.Add(System.IO.Path.GetFileName(var__main_recent_aux[0]??""));
}
__menu_lbxmenu.Refresh();
return "";
}catch(Exception e){ShowError(e,"_menu_menurecent");return "";}
}
string __menu_recentchoice(string var__menu_index){
string var__menu_i="";
try{
// Row 0 is Cancel: it goes back to the options list.
if (LCompareEqual(var__menu_index,"0")){
var__menu_menu_filled="false";
__menu_menudisplay();
return "";}
var__menu_i=var__main_recent[(int)(var__menu_index=="" ? 0 : double.Parse(var__menu_index,cul))]??"";
System.Array.Copy(var__main_recent,0,var__main_recent,1,(int)(var__menu_index=="" ? 0 : double.Parse(var__menu_index,cul)));
var__main_recent[0]=var__menu_i;
__main_play_track("true");
__main_frmvpp.show();
return "";
}catch(Exception e){ShowError(e,"_menu_recentchoice");return "";}
}
string __menu_get_value(){
try{
// Locks the list while the +, −, x1/x5 and OK buttons edit opc[lbx_position]; btnok_click unlocks
// it.
__menu_lbxmenu.Enabled=false;
__menu_btnless.Visible=true;
__menu_btnmore.Visible=true;
__menu_btnok.Visible=true;
__menu_btnmult.Visible=true;
__menu_multdisplay();
return "";
}catch(Exception e){ShowError(e,"_menu_get_value");return "";}
}
string __menu_btnless_click(){
try{
// Subtracts the step from the edited option and clamps at 0: 3 with step 5 gives −2, stored as
// "0". A null option counts as 0 and an empty one as "0".
string var__menu_old=var__main_opc[(int)(var__menu_lbx_position=="" ? 0 : double.Parse(var__menu_lbx_position,cul))];
var__menu_new_value=((var__menu_old==null ? 0 : double.Parse(var__menu_old=="" ? "0" : var__menu_old,cul))-(var__menu_mult=="" ? 0 : double.Parse(var__menu_mult,cul))).ToString(cul);
if((var__menu_new_value=="" ? 0 : double.Parse(var__menu_new_value,cul))<0){var__menu_new_value="0";}
var__main_opc[(int)(var__menu_lbx_position=="" ? 0 : double.Parse(var__menu_lbx_position,cul))]=var__menu_new_value;
__menu_lbxmenu.SelectedIndex=(int)((var__menu_lbx_position=="" ? 0 : double.Parse(var__menu_lbx_position,cul)));
var__menu_menu_filled="false";
__menu_menudisplay();
// The row is selected again after the rebuild, because menudisplay clears and refills the items.
__menu_lbxmenu.SelectedIndex=(int)((var__menu_lbx_position=="" ? 0 : double.Parse(var__menu_lbx_position,cul)));
return "";
}catch(Exception e){ShowError(e,"_menu_btnless_click");return "";}
}
string __menu_btnmore_click(){
try{
string var__menu_old=var__main_opc[(int)(var__menu_lbx_position=="" ? 0 : double.Parse(var__menu_lbx_position,cul))];
// Adds the step and caps at 99: 97 with step 5 gives 102, stored as "99".
var__menu_new_value=((var__menu_old==null ? 0 : double.Parse(var__menu_old=="" ? "0" : var__menu_old,cul))+(var__menu_mult=="" ? 0 : double.Parse(var__menu_mult,cul))).ToString(cul);
if((var__menu_new_value=="" ? 0 : double.Parse(var__menu_new_value,cul))>99){var__menu_new_value="99";}
var__main_opc[(int)(var__menu_lbx_position=="" ? 0 : double.Parse(var__menu_lbx_position,cul))]=var__menu_new_value;
var__menu_menu_filled="false";
__menu_menudisplay();
__menu_lbxmenu.SelectedIndex=(int)((var__menu_lbx_position=="" ? 0 : double.Parse(var__menu_lbx_position,cul)));
return "";
}catch(Exception e){ShowError(e,"_menu_btnmore_click");return "";}
}
string __menu_btnmult_click(){
try{
// Toggles the step between 1 and 5; red marks x5 and yellow marks x1.
if (LCompareEqual(var__menu_mult,"1")) {var__menu_mult="5";
__menu_btnmult.BackColor=Color.Red;}
else {var__menu_mult="1";
__menu_btnmult.BackColor=Color.Yellow;}

__menu_multdisplay();
return "";
}catch(Exception e){ShowError(e,"_menu_btnmult_click");return "";}
}
string __menu_multdisplay(){
try{
__menu_btnmult.Text="x"+var__menu_mult;
__menu_btnmult.Refresh();
return "";
}catch(Exception e){ShowError(e,"_menu_multdisplay");return "";}
}
string __menu_btnok_click(){
try{
// Hides the editor, unlocks the list and rewrites the seek-button captions from opc[4..7], so a
// new step shows on the player at once even though it is not yet saved.
__menu_btnless.Visible=false;
__menu_btnmore.Visible=false;
__menu_btnmult.Visible=false;
__menu_btnok.Visible=false;
__menu_lbxmenu.Enabled=true;
__main_name_buttons();
return "";
}catch(Exception e){ShowError(e,"_menu_btnok_click");return "";}
}
string __menu_winabout(){
string var__menu_lf="";
string var__menu_tmp="";
string var__menu_that="";
Dbasic.EnhancedControls.CEnhancedLabel var__menu_lblabout;
Dbasic.EnhancedControls.CEnhancedButton var__menu_btnabout;
try{
var__menu_lf="\r\n\r\n";
// Builds an about panel at run time on the menu form: a label covering the screen except a bottom
// strip of 52*scaleY pixels, and an Exit button, both brought to the front.
var__menu_tmp="\r\n  Voice Podcast Player"+var__menu_lf+"  Sam Porter"+var__menu_lf+"  http://podcast-player.example/vpplayer\r\n  vpplayer@podcast-player.example\r\n  sam.porter@mail.example"+var__menu_lf+"  FMOD Sound System\r\n  copyright ©\r\n  Firelight Technologies Pty Ltd.";
var__menu_that="_menu_frmmenu";
var__menu_lblabout=new Dbasic.EnhancedControls.CEnhancedLabel(this);
// A control made at run time gets its registry key from FixRuntimeControlName, lowercased and
// prefixed with "_"; the lookups below and in btnabout_click use the literal keys
// "__menu_lblabout" and "__menu_btnabout".
var__menu_lblabout.name="_"+Dbasic.Other.FixRuntimeControlName("lblAbout","menu").ToLower(cul);
var__menu_lblabout.Left=0;
var__menu_lblabout.Top=0;
var__menu_lblabout.Width=System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width;
var__menu_lblabout.Height=(int)(System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height-52*scaleY);
var__menu_lblabout.Text=var__menu_tmp;
var__menu_lblabout.BackColor=Color.FromArgb(-2830136);
var__menu_lblabout.ForeColor=Color.Black;
((System.Windows.Forms.Control)(htControls["_"+var__menu_that])).Controls.Add(var__menu_lblabout);
// Any earlier entry under the same key is removed first, so the Add gets a free key even if About
// was opened before.
htControls.Remove(var__menu_lblabout.name);
htControls.Add(var__menu_lblabout.name,var__menu_lblabout);
((Dbasic.EnhancedControls.CEnhancedLabel)htControls["__menu_lblabout"]).BringToFront();
var__menu_that="_menu_frmmenu";
var__menu_btnabout=new Dbasic.EnhancedControls.CEnhancedButton(this);
var__menu_btnabout.name="_"+Dbasic.Other.FixRuntimeControlName("btnAbout","menu").ToLower(cul);
var__menu_btnabout.Left=10;
// Top = screen height − 52*scaleY − 60: on a 320-pixel screen with scale 1 that is 208, so the
// 50-pixel button ends 10 pixels above the label's bottom edge at 268.
var__menu_btnabout.Top=(int)(System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height-52*scaleY-60);
var__menu_btnabout.Width=System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width-20;
var__menu_btnabout.Height=50;
var__menu_btnabout.Text="Exit";
var__menu_btnabout.BackColor=Color.FromArgb(-2830136);
var__menu_btnabout.ForeColor=Color.Black;
((System.Windows.Forms.Control)(htControls["_"+var__menu_that])).Controls.Add(var__menu_btnabout);
htControls.Remove(var__menu_btnabout.name);
htControls.Add(var__menu_btnabout.name,var__menu_btnabout);
// Only the button is wired for events; the label stays passive.
var__menu_btnabout.AddEvents();
((Dbasic.EnhancedControls.CEnhancedButton)htControls["__menu_btnabout"]).BringToFront();
return "";
}catch(Exception e){ShowError(e,"_menu_winabout");return "";}
}
string __menu_btnabout_click(){
try{
// Disposes the About button and label and removes their entries by propName, so a later About
// builds fresh controls under the same keys.
string var__menu_thatButton=((Dbasic.EnhancedControls.CEnhancedButton)htControls["__menu_btnabout"]).propName;
((Dbasic.EnhancedControls.CEnhancedButton)htControls["__menu_btnabout"]).Dispose();
htControls.Remove(var__menu_thatButton);
string var__menu_thatLabel=((Dbasic.EnhancedControls.CEnhancedLabel)htControls["__menu_lblabout"]).propName;
((Dbasic.EnhancedControls.CEnhancedLabel)htControls["__menu_lblabout"]).Dispose();
htControls.Remove(var__menu_thatLabel);
return "";
}catch(Exception e){ShowError(e,"_menu_btnabout_click");return "";}
}


//

// The Program
string __main_app_start(){
try{
// Each helper object is created fresh: if an older one is registered, its entry in htObjectNames
// is removed first, then htControls and htObjectNames both point at the new object. The same steps
// repeat for FMOD, FilesEx and both progress bars.
if (htControls["__main_hardware"]!=null)CEnhancedObject.htObjectNames.Remove(htControls["__main_hardware"]);
__main_hardware=new System.Hardware();
htControls["__main_hardware"]=__main_hardware;
CEnhancedObject.htObjectNames[__main_hardware]="__main_hardware";
__main_frmvpp.show();
__main_hardware.SIPEnabled=false;
if (htControls["__main_fmod"]!=null)CEnhancedObject.htObjectNames.Remove(htControls["__main_fmod"]);
__main_fmod=new FMOD.FMOD();
htControls["__main_fmod"]=__main_fmod;
CEnhancedObject.htObjectNames[__main_fmod]="__main_fmod";
if (htControls["__main_filesex1"]!=null)CEnhancedObject.htObjectNames.Remove(htControls["__main_filesex1"]);
__main_filesex1=new FilesEx.FilesEx();
htControls["__main_filesex1"]=__main_filesex1;
CEnhancedObject.htObjectNames[__main_filesex1]="__main_filesex1";
if (htControls["__main_pbar"]!=null)CEnhancedObject.htObjectNames.Remove(htControls["__main_pbar"]);
__main_pbar=new global::ProgressBar.ProgressBar((Control)CEnhancedObject.GetControlStringOrRef("main","frmVpp"),125,41,111,14);
htControls["__main_pbar"]=__main_pbar;
CEnhancedObject.htObjectNames[__main_pbar]="__main_pbar";
// Progress bar in percent (0 to 100); timer1_tick and reposition set it to position divided by
// length times 100.
__main_pbar.Maximum=100;
__main_pbar.Refresh();
if (htControls["__main_volbar"]!=null)CEnhancedObject.htObjectNames.Remove(htControls["__main_volbar"]);
__main_volbar=new global::ProgressBar.ProgressBar((Control)CEnhancedObject.GetControlStringOrRef("main","frmVpp"),125,63,110,11);
htControls["__main_volbar"]=__main_volbar;
CEnhancedObject.htObjectNames[__main_volbar]="__main_volbar";
// Volume bar uses 0 to 255 and starts at the FMOD volume; setvolume keeps it in step after each
// change.
__main_volbar.Maximum=255;
__main_volbar.Value=__main_fmod.Volume;
__main_volbar.Refresh();
__main_init();
// A saved last track is loaded paused at its stored position; with no last track the user picks a
// file, and it plays only if the dialog was not cancelled.
if (!LCompareEqual(var__main_recent[0]??"","")){

__main_play_track("false");
}
else{
if (__main_choose_track().ToLower(cul)==("true")){

__main_play_track("true");
}
}
return "";
}catch(Exception e){ShowError(e,"_main_app_start");return "";}
}
string __main_init(){
try{
// Order matters: texts first, because load_options and load_opened_tracks show msg entries on
// failure; options before name_buttons, which reads opc[4..7]; rename_buttons last, using the
// texts.
__main_load_texts();
__main_load_options();
__main_name_buttons();
__main_load_opened_tracks();
__main_rename_buttons();
return "";
}catch(Exception e){ShowError(e,"_main_init");return "";}
}
string __main_name_buttons(){
try{
// Captions follow the options: opc[4]="3" gives "+3s" and "-3s", and opc[6]="3" gives "-3m" and
// "+3m".
__main_btn3f.Text="+"+var__main_opc[4]+"s";
__main_btn3b.Text="-"+var__main_opc[4]+"s";
__main_btn20f.Text="+"+var__main_opc[5]+"s";
__main_btn20b.Text="-"+var__main_opc[5]+"s";
__main_btn3mb.Text="-"+var__main_opc[6]+"m";
__main_btn3mf.Text="+"+var__main_opc[6]+"m";
__main_btn15mb.Text="-"+var__main_opc[7]+"m";
__main_btn15mf.Text="+"+var__main_opc[7]+"m";
return "";
}catch(Exception e){ShowError(e,"_main_name_buttons");return "";}
}
string __main_load_opened_tracks(){
int errortag=0;
try{
// Second pass after a failure: shows msg[5] and starts over with an empty ten-slot list.
if (err_main_load_opened_tracks==1) {
err_main_load_opened_tracks=0;
MessageBox.Show(var__main_msg[5]??"","",MessageBoxButtons.OK,MessageBoxIcon.Question,MessageBoxDefaultButton.Button1);
var__main_recent=new string[10];
return "";
}
errortag=1;
// Reads exactly ten lines; a shorter file leaves "@eof@" in the remaining slots, which
// purge_tracks handles like any path that does not exist.
htStreams.Add("_main_flast",new CStreamReader(System.IO.Path.Combine(b4pdir,var__main_clast),System.Text.Encoding.ASCII));
for(int var__main_i=0;var__main_i<=9;var__main_i++){
string var__main_line=((System.IO.StreamReader)htStreams["_main_flast"]).ReadLine();
var__main_recent[var__main_i]=(var__main_line==null ? "@eof@" : var__main_line);
}
if (htStreams.Contains("_main_flast")){((IStream)htStreams["_main_flast"]).Close();htStreams.Remove("_main_flast");System.GC.Collect();}
// Drops entries whose files are gone, so slot 0 is a playable track or empty when app_start checks
// it.
__main_purge_tracks();
return "";
}catch(Exception e){if (errortag>0){lastError=e;err_main_load_opened_tracks=errortag; return __main_load_opened_tracks();}
ShowError(e,"_main_load_opened_tracks");return "";}
}
string __main_purge_tracks(){
int var__main_i=0;
try{
var__main_i=0;
// Compacts the list in place. A slot whose file exists is kept and i advances; a missing file is
// removed by shifting slots i+1..9 up one and blanking slot 9, and i stays put so the shifted
// entry is checked next. The first empty slot ends the scan. Example: A, missing B, C, "" becomes
// A, C, "", "".
while (var__main_i<10){
if (!LCompareEqual(var__main_recent[var__main_i]??"","")){
var__main_recent_aux=(var__main_recent[var__main_i]??"").Split('|');
if(System.IO.File.Exists(System.IO.Path.Combine(b4pdir,var__main_recent_aux[0]??""))){
var__main_i=var__main_i+1;
}
else{
// At i=9 there is nothing to shift: slot 9 is blanked, which ends the loop on the next pass.
if (var__main_i<9){
System.Array.Copy(var__main_recent,var__main_i+1,var__main_recent,var__main_i,9-var__main_i);
}
var__main_recent[9]="";
}
}
else{
var__main_i=10;
}
}
return "";
}catch(Exception e){ShowError(e,"_main_purge_tracks");return "";}
}
string __main_choose_track(){
int var__main_position=0;
int var__main_i=0;
try{
// Returns "true" when a file was chosen. The new path goes to slot 0 with position 0. If it was
// already listed at index p, slots 0..p-1 shift down over it; otherwise p stays 9 and the old slot
// 9 is dropped. Example: A,B,C with C chosen again gives C|0,A,B, so a saved position for C is
// discarded.
if (__main_opendialog1.ShowDialog()!=DialogResult.Cancel){
var__main_position=9;
var__main_i=0;
while (var__main_i<10){
var__main_recent_aux=(var__main_recent[var__main_i]??"").Split('|');
// Exact, case-sensitive match on the path part of each slot.
if(RCompareEqual(__main_opendialog1.FileName,var__main_recent_aux[0]??"")){
var__main_position=var__main_i;
var__main_i=10;
}
else{
var__main_i=var__main_i+1;
}
}
System.Array.Copy(var__main_recent,0,var__main_recent,1,var__main_position);
var__main_recent[0]=__main_opendialog1.FileName+"|0";
return "true";
} else return "false";
}catch(Exception e){ShowError(e,"_main_choose_track");return "";}
}
string __main_play_track(string var__main_play){
string var__main_temp="";
int errortag=0;
try{
// Second pass after a failure: shows msg[4] and does nothing else, so the player keeps its
// previous state.
if (err_main_play_track==1) {
err_main_play_track=0;
MessageBox.Show(var__main_msg[4]??"","",MessageBoxButtons.OK,MessageBoxIcon.Question,MessageBoxDefaultButton.Button1);
return "";
}
errortag=1;
// When only loading, the volume is saved as text and muted so the track can be opened and
// positioned silently; it is restored after Stop1 below or, on failure, in the catch block before
// the retry.
if (!(var__main_play.ToLower(cul)=="true")) {
var__main_temp=__main_fmod.Volume.ToString(cul);
__main_fmod.Volume=0;
}
// Loads recent[0]; current[1] is missing when the entry has no '|', and the seek below then treats
// it as 0.
var__main_current=(var__main_recent[0]??"").Split('|');
__main_fmod.Play(var__main_current[0]??"");
var__main_track=System.IO.Path.GetFileName(var__main_current[0]??"");
__main_lbltrack.Text=var__main_track;
var__main_length=__main_fmod.Length1.ToString(cul);
// Example: Length1 of 441000 and LengthMs of 10000 give a length of 10 seconds and nbps of 44100
// units per second.
var__main_length_sec=(__main_fmod.LengthMs/1000d).ToString(cul);
var__main_nbps=((var__main_length=="" ? 0 : double.Parse(var__main_length,cul))/(var__main_length_sec=="" ? 0 : double.Parse(var__main_length_sec,cul))).ToString(cul);
var__main_length_time=__main_formattime(var__main_length);
// The saved position is applied only when it does not exceed the track length; otherwise playback
// stays where Play left it.
if ((var__main_length=="" ? 0 : double.Parse(var__main_length,cul))>=(var__main_current[1]==null ? 0 : double.Parse(var__main_current[1]=="" ? "0" : var__main_current[1],cul))){
__main_fmod.Position=((uint)(var__main_current[1]==null ? 0 : double.Parse(var__main_current[1]=="" ? "0" : var__main_current[1],cul)));
}
// Called directly so the counter shows the loaded position at once instead of after the first
// timer interval.
__main_timer1_tick();
if (LCompareEqual(var__main_play,"true")) {
__main_btnplay.Text=var__main_msg[1]??"";
__main_btnplay.BackColor=Color.Magenta;
}
else {
__main_fmod.Stop1();
__main_btnplay.Text=var__main_msg[0]??"";
__main_btnplay.BackColor=Color.Lime;
__main_fmod.Volume=((int)(var__main_temp=="" ? 0 : double.Parse(var__main_temp,cul)));
}
// playing follows the argument, and the seek buttons and timer1 are enabled only while a track
// plays.
var__main_playing=var__main_play;
__main_buttonsenabled(var__main_playing);
__main_timer1.Enabled=bool.Parse(var__main_playing);
return "";
}catch(Exception e){if (errortag>0){lastError=e;err_main_play_track=errortag;if (var__main_temp!="")__main_fmod.Volume=((int)double.Parse(var__main_temp,cul)); return __main_play_track(var__main_play);}
ShowError(e,"_main_play_track");return "";}
}
string __main_btnplay_click(){
try{
// Toggles play and pause. On pause the current position is written into recent[0], so the next
// play_track resumes there; on play, play_track reloads the file from recent[0] and seeks to that
// position. Nothing happens while no track is loaded.
if ((LCompareEqual(var__main_track,""))){
return "";}
if (var__main_playing.ToLower(cul)=="true"){
var__main_recent[0]=(var__main_current[0]??"")+"|"+__main_fmod.Position.ToString(cul);
__main_fmod.Stop1();
__main_btnplay.Text=var__main_msg[0]??"";
__main_btnplay.BackColor=Color.Lime;
var__main_playing="false";
}
else{
__main_play_track("true");
__main_btnplay.Text=var__main_msg[1]??"";
}
__main_buttonsenabled(var__main_playing);
__main_timer1.Enabled=bool.Parse(var__main_playing);
return "";
}catch(Exception e){ShowError(e,"_main_btnplay_click");return "";}
}
string __main_btnopen_click(){
try{
// Forcing playing to "true" makes btnplay_click take its pause branch, which saves the current
// position into recent[0] and stops playback before the dialog opens. If the dialog is cancelled
// the player stays stopped.
var__main_playing="true";
__main_btnplay_click();
if((__main_choose_track().ToLower(cul)==("true"))){
__main_play_track("true");
}
return "";
}catch(Exception e){ShowError(e,"_main_btnopen_click");return "";}
}
string __main_finish(){
try{
// Runs when a track reaches its end. With ask-delete on, Yes deletes the file and No falls back to
// the move option; with it off only the move option applies. Auto play next then runs whenever
// option 3 is "1".
if (LCompareEqual(var__main_opc[1]??"","1")){
if(MessageBox.Show(var__main_msg[16]??"","",MessageBoxButtons.YesNo,MessageBoxIcon.Question,MessageBoxDefaultButton.Button1)==DialogResult.Yes){
__main_trydelete();
}
else{
if (LCompareEqual(var__main_opc[2]??"","1"))__main_move_file();
}
}
else{
if (LCompareEqual(var__main_opc[2]??"","1"))__main_move_file();
}
if (LCompareEqual(var__main_opc[3]??"","1"))__main_play_next();
return "";
}catch(Exception e){ShowError(e,"_main_finish");return "";}
}
string __main_move_file(){
int errortag=0;
try{
if (err_main_move_file==1) {
err_main_move_file=0;
MessageBox.Show(var__main_msg[8]??"","",MessageBoxButtons.OK,MessageBoxIcon.Question,MessageBoxDefaultButton.Button1);
return "";
}
// These two calls run before errortag is set, so an exception here goes to ShowError instead of
// the retry message.
__main_fmod.Play("");
__main_fmod.Stop1();
errortag=1;
// The target folder is the track's own folder plus msg[7] (default "LISTENED"), created when
// missing; the file keeps its name there.
if(!System.IO.Directory.Exists(System.IO.Path.Combine(b4pdir,System.IO.Path.GetDirectoryName(var__main_current[0]??"")+"\\"+var__main_msg[7]))){
System.IO.Directory.CreateDirectory(System.IO.Path.Combine(b4pdir,System.IO.Path.GetDirectoryName(var__main_current[0]??"")+"\\"+var__main_msg[7]));
}
__main_filesex1.FileMove(var__main_current[0]??"",System.IO.Path.GetDirectoryName(var__main_current[0]??"")+"\\"+var__main_msg[7]+"\\"+var__main_track);
return "";
}catch(Exception e){if (errortag>0){lastError=e;err_main_move_file=errortag; return __main_move_file();}
ShowError(e,"_main_move_file");return "";}
}
string __main_trydelete(){
int errortag=0;
try{
if (err_main_trydelete==1) {
err_main_trydelete=0;
MessageBox.Show(var__main_msg[17]??"","",MessageBoxButtons.OK,MessageBoxIcon.Question,MessageBoxDefaultButton.Button1);
return "";
}
__main_fmod.Play("");
__main_fmod.Stop1();
errortag=1;
// Path.Combine returns the path unchanged when it is rooted, so this deletes the current file at
// its full path; a failure leads to the retry pass showing msg[17].
System.IO.File.Delete(System.IO.Path.Combine(b4pdir,var__main_current[0]??""));
return "";
}catch(Exception e){if (errortag>0){lastError=e;err_main_trydelete=errortag; return __main_trydelete();}
ShowError(e,"_main_trydelete");return "";}
}
string __main_play_next(){
string var__main_dirpath="";
string var__main_file_mp3="";
string var__main_file_ogg="";
int var__main_i=0;
try{
// Finds the next file in the current track's folder by name. For *.mp3 and then *.ogg, after
// sorting with comparer 1, each search keeps the first file that compares greater,
// case-insensitively, than the current path; the smaller of the two candidates wins.
var__main_dirpath=System.IO.Path.GetDirectoryName(var__main_current[0]??"");
this.Other.FileSearch("__main_arlfiles",var__main_dirpath,"*.mp3");
var__main_file_mp3="";
if (__main_arlfiles.Count>0){__main_arlfiles.Sort(this.Other.GetComparer(1));
var__main_i=0;
// do..while stops at the first match or at the end of the list; for example "ep3.mp3" matches when
// the current path is "ep2.mp3" in the same folder.
do
{
if (String.Compare(__main_arlfiles[var__main_i].ToString(),var__main_current[0]??"",true,cul)>0)
{
var__main_file_mp3=__main_arlfiles[var__main_i].ToString();
}
var__main_i=var__main_i+1;
} while (var__main_i<__main_arlfiles.Count && LCompareEqual(var__main_file_mp3,""));

}
this.Other.FileSearch("__main_arlfiles",var__main_dirpath,"*.ogg");
var__main_file_ogg="";
if (__main_arlfiles.Count>0){__main_arlfiles.Sort(this.Other.GetComparer(1));
var__main_i=0;
do
{
if (String.Compare(__main_arlfiles[var__main_i].ToString(),var__main_current[0]??"",true,cul)>0)
{
var__main_file_ogg=__main_arlfiles[var__main_i].ToString();
}
var__main_i=var__main_i+1;
} while (var__main_i<__main_arlfiles.Count && LCompareEqual(var__main_file_ogg,""));

}
// No later file of either type: the display is cleared and nothing plays.
if (((LCompareEqual(var__main_file_mp3,""))) && (((LCompareEqual(var__main_file_ogg,"")))))
{
var__main_track="";
__main_lbltrack.Text="";
__main_lblcounter.Text="0:00:00 / 0:00:00";
__main_pbar.Value=0;
__main_pbar.Refresh();
return "";}
if ((LCompareEqual(var__main_file_mp3,""))){
var__main_current[0]=var__main_file_ogg;
}
else{
if ((LCompareEqual(var__main_file_ogg,""))){
var__main_current[0]=var__main_file_mp3;
}
else{
// Both types found: the one that sorts first case-insensitively plays, so "ep2.ogg" wins over
// "ep3.mp3".
if ((String.Compare(var__main_file_mp3,var__main_file_ogg,true,cul)>0)){
var__main_current[0]=var__main_file_ogg;
}
else{
var__main_current[0]=var__main_file_mp3;
}
}
}
// Array.Copy handles the overlap, so slots 0..8 move to 1..9 and the old slot 9 is lost; the new
// track enters slot 0 at position 0.
System.Array.Copy(var__main_recent,0,var__main_recent,1,9);
var__main_recent[0]=(var__main_current[0]??"")+"|0";
__main_play_track("true");
return "";
}catch(Exception e){ShowError(e,"_main_play_next");return "";}
}
string __main_timer1_tick(){
try{
// Runs each second while timer1 is enabled, and once directly from play_track. It shows "elapsed /
// total" and detects the end of the track when Position equals the length as text; otherwise it
// calls KeepAlive on the hardware object.
__main_lblcounter.Text=__main_formattime(__main_fmod.Position.ToString(cul))+" / "+var__main_length_time;
// End of track: the timer and playing flag are turned off before finish runs; play_next may turn
// them on again through play_track.
if (RCompareEqual(__main_fmod.Position.ToString(cul),var__main_length) && LCompareEqual(var__main_playing,"true")){
__main_timer1.Enabled=false;
var__main_playing="false";
__main_finish();
}
else {
__main_hardware.KeepAlive();
}
// The bar is redrawn on every tenth call: the counter counts down, and at 0 the bar gets
// position/length*100, so 220500 of 441000 gives 50, then the counter restarts at 10.
var__main_bar_refresh_counter=((var__main_bar_refresh_counter=="" ? 0 : double.Parse(var__main_bar_refresh_counter,cul))-1).ToString(cul);
if (LCompareEqual(var__main_bar_refresh_counter,"0")){
__main_pbar.Value=(int)((__main_fmod.Position/(var__main_length=="" ? 0 : double.Parse(var__main_length,cul))*100));
__main_pbar.Refresh();
var__main_bar_refresh_counter="10";
}
return "";
}catch(Exception e){ShowError(e,"_main_timer1_tick");return "";}
}
string __main_formattime(string var__main_n){
string var__main_total_sec="";
string var__main_segs="";
string var__main_total_min="";
string var__main_mins="";
string var__main_nro="";
try{
// Converts a position in FMOD units to h:mm:ss through nbps: seconds = floor(n/nbps). With nbps
// 44100, n=3969000 gives 90 seconds, so "0:01:30"; minutes and seconds get two digits, hours none.
var__main_total_sec=System.Math.Floor((var__main_n=="" ? 0 : double.Parse(var__main_n,cul))/(var__main_nbps=="" ? 0 : double.Parse(var__main_nbps,cul))).ToString(cul);
var__main_segs=((var__main_total_sec=="" ? 0 : double.Parse(var__main_total_sec,cul))%60).ToString(cul);
var__main_total_min=System.Math.Floor((var__main_total_sec=="" ? 0 : double.Parse(var__main_total_sec,cul))/60).ToString(cul);
var__main_mins=((var__main_total_min=="" ? 0 : double.Parse(var__main_total_min,cul))%60).ToString(cul);
var__main_nro=System.Math.Floor((var__main_total_min=="" ? 0 : double.Parse(var__main_total_min,cul))/60).ToString(cul)+":"+((int)(var__main_mins=="" ? 0 : double.Parse(var__main_mins,cul))).ToString("d2",cul)+":"+((int)(var__main_segs=="" ? 0 : double.Parse(var__main_segs,cul))).ToString("d2",cul);
return (var__main_nro);
}catch(Exception e){ShowError(e,"_main_formattime");return "";}
}
string __main_buttonsenabled(string var__main_yn){
try{
// Enables or disables the seek and jump buttons; the argument must be "true" or "false" in any
// case, or bool.Parse throws.
__main_btn0.Enabled=bool.Parse(var__main_yn);
__main_btnend.Enabled=bool.Parse(var__main_yn);
__main_btn3f.Enabled=bool.Parse(var__main_yn);
__main_btn3b.Enabled=bool.Parse(var__main_yn);
__main_btn20f.Enabled=bool.Parse(var__main_yn);
__main_btn20b.Enabled=bool.Parse(var__main_yn);
__main_btn3mb.Enabled=bool.Parse(var__main_yn);
__main_btn3mf.Enabled=bool.Parse(var__main_yn);
__main_btn15mb.Enabled=bool.Parse(var__main_yn);
__main_btn15mf.Enabled=bool.Parse(var__main_yn);
return "";
}catch(Exception e){ShowError(e,"_main_buttonsenabled");return "";}
}
string __main_buttonslock(string var__main_yn){
try{
// Adds the open, volume, play, lock and exit buttons to the seek buttons, for locking and
// unlocking the whole panel.
__main_buttonsenabled(var__main_yn);
__main_btnopen.Enabled=bool.Parse(var__main_yn);
__main_btnvoldec.Enabled=bool.Parse(var__main_yn);
__main_btnvolinc.Enabled=bool.Parse(var__main_yn);
__main_btnplay.Enabled=bool.Parse(var__main_yn);
__main_btnlock.Enabled=bool.Parse(var__main_yn);
__main_btnexit.Enabled=bool.Parse(var__main_yn);
return "";
}catch(Exception e){ShowError(e,"_main_buttonslock");return "";}
}
string __main_reposition(string var__main_n){
int errortag=0;
try{
// Second pass after a failure: returns silently, with no message.
if (err_main_reposition==1) {err_main_reposition=0;
return "";}
if (LCompareEqual(var__main_track,"")){
return "";}
errortag=1;
// Moves the position by n seconds, or to the start for "0". newpos = Position + n*nbps, floored at
// 0 before the cast to uint: with nbps 44100 at position 100000, n=−5 gives −120500 and so 0.
if (LCompareEqual(var__main_n,"0")){
__main_fmod.Position=0;
}
else {
double var__main_newpos=__main_fmod.Position+(var__main_n=="" ? 0 : double.Parse(var__main_n,cul))*(var__main_nbps=="" ? 0 : double.Parse(var__main_nbps,cul));
if (var__main_newpos<0){var__main_newpos=0;}
__main_fmod.Position=((uint)var__main_newpos);
}
// Redraws the progress bar at once rather than waiting for the next tenth tick.
__main_pbar.Value=(int)((__main_fmod.Position/(var__main_length=="" ? 0 : double.Parse(var__main_length,cul))*100));
__main_pbar.Refresh();
return "";
}catch(Exception e){if (errortag>0){lastError=e;err_main_reposition=errortag; return __main_reposition(var__main_n);}
ShowError(e,"_main_reposition");return "";}
}
string __main_btn0_click(){
try{
__main_reposition("0");
return "";
}catch(Exception e){ShowError(e,"_main_btn0_click");return "";}
}
string __main_btnend_click(){
try{
// Jumps to 100 position units before the track length.
__main_fmod.Position=((uint)((var__main_length=="" ? 0 : double.Parse(var__main_length,cul))-100));
return "";
}catch(Exception e){ShowError(e,"_main_btnend_click");return "";}
}
string __main_btn3b_click(){
try{
string var__main_step=var__main_opc[4];
// With step 3 this seeks by (0−3)−2 = −5 seconds, while btn3f below seeks by 3−1 = 2; the
// 20-second pair uses the same offsets.
__main_reposition(((0)-(var__main_step==null ? 0 : double.Parse(var__main_step=="" ? "0" : var__main_step,cul))-2).ToString(cul));
return "";
}catch(Exception e){ShowError(e,"_main_btn3b_click");return "";}
}
string __main_btn3f_click(){
try{
string var__main_step=var__main_opc[4];
__main_reposition(((var__main_step==null ? 0 : double.Parse(var__main_step=="" ? "0" : var__main_step,cul))-1).ToString(cul));
return "";
}catch(Exception e){ShowError(e,"_main_btn3f_click");return "";}
}
string __main_btn20b_click(){
try{
string var__main_step=var__main_opc[5];
__main_reposition(((0)-(var__main_step==null ? 0 : double.Parse(var__main_step=="" ? "0" : var__main_step,cul))-2).ToString(cul));
return "";
}catch(Exception e){ShowError(e,"_main_btn20b_click");return "";}
}
string __main_btn20f_click(){
try{
string var__main_step=var__main_opc[5];
__main_reposition(((var__main_step==null ? 0 : double.Parse(var__main_step=="" ? "0" : var__main_step,cul))-1).ToString(cul));
return "";
}catch(Exception e){ShowError(e,"_main_btn20f_click");return "";}
}
string __main_btn15mb_click(){
try{
string var__main_step=var__main_opc[7];
// Minute buttons convert their step to seconds: opc[7]="15" gives −900 here and +900 in btn15mf.
__main_reposition(((0)-(var__main_step==null ? 0 : double.Parse(var__main_step=="" ? "0" : var__main_step,cul))*60).ToString(cul));
return "";
}catch(Exception e){ShowError(e,"_main_btn15mb_click");return "";}
}
string __main_btn3mb_click(){
try{
string var__main_step=var__main_opc[6];
__main_reposition(((0)-(var__main_step==null ? 0 : double.Parse(var__main_step=="" ? "0" : var__main_step,cul))*60).ToString(cul));
return "";
}catch(Exception e){ShowError(e,"_main_btn3mb_click");return "";}
}
string __main_btn3mf_click(){
try{
string var__main_step=var__main_opc[6];
__main_reposition(((var__main_step==null ? 0 : double.Parse(var__main_step=="" ? "0" : var__main_step,cul))*60).ToString(cul));
return "";
}catch(Exception e){ShowError(e,"_main_btn3mf_click");return "";}
}
string __main_btn15mf_click(){
try{
string var__main_step=var__main_opc[7];
__main_reposition(((var__main_step==null ? 0 : double.Parse(var__main_step=="" ? "0" : var__main_step,cul))*60).ToString(cul));
return "";
}catch(Exception e){ShowError(e,"_main_btn15mf_click");return "";}
}
string __main_btnexit_click(){
try{
// The timer is stopped before the main form closes, so no tick runs during shutdown.
__main_timer1.Enabled=false;
__main_frmvpp.close();
return "";
}catch(Exception e){ShowError(e,"_main_btnexit_click");return "";}
}
string __main_frmvpp_close(){
int errortag=0;
try{
// Saves the recent list on close in two guarded steps. errortag 1 covers closing the menu form: if
// that throws, the retry skips it and still saves. errortag 2 covers writing the file: if that
// throws, the retry only shows msg[6].
if (err_main_frmvpp_close==2) {
err_main_frmvpp_close=0;
MessageBox.Show(var__main_msg[6]??"","",MessageBoxButtons.OK,MessageBoxIcon.Question,MessageBoxDefaultButton.Button1);
return "";
}
if (err_main_frmvpp_close==1) {err_main_frmvpp_close=0;}
else {
errortag=1;
__menu_frmmenu.close();
}
// The live position is stored into slot 0, so the next start resumes there.
if ((var__main_playing.ToLower(cul)==("true"))){
var__main_recent[0]=(var__main_current[0]??"")+"|"+__main_fmod.Position.ToString(cul);
__main_fmod.Stop1();

}
errortag=2;
// Rewrites the file with ten lines, one per slot, empty slots as empty lines, which
// load_opened_tracks reads back in the same order.
htStreams.Add("_main_flast",new CStreamWriter(System.IO.Path.Combine(b4pdir,var__main_clast),false,System.Text.Encoding.ASCII));
for(int var__main_i=0;var__main_i<=9;var__main_i++){
((System.IO.StreamWriter)htStreams["_main_flast"]).WriteLine(var__main_recent[var__main_i]??"");
}
if (htStreams.Contains("_main_flast")){((IStream)htStreams["_main_flast"]).Close();htStreams.Remove("_main_flast");System.GC.Collect();}
return "";
}catch(Exception e){if (errortag>0){lastError=e;err_main_frmvpp_close=errortag; return __main_frmvpp_close();}
ShowError(e,"_main_frmvpp_close");return "";}
}
string __main_btnvoldec_click(){
try{
// Volume changes in steps of 16 on the 0 to 255 scale.
__main_setvolume("-16");
return "";
}catch(Exception e){ShowError(e,"_main_btnvoldec_click");return "";}
}
string __main_btnvolinc_click(){
try{
__main_setvolume("16");
return "";
}catch(Exception e){ShowError(e,"_main_btnvolinc_click");return "";}
}
string __main_btnmenu_click(){
try{
// Saves the current position into slot 0 before the menu opens, so recentchoice's move-to-front
// keeps it.
var__main_recent[0]=(var__main_current[0]??"")+"|"+__main_fmod.Position.ToString(cul);
__menu_mymenu();
return "";
}catch(Exception e){ShowError(e,"_main_btnmenu_click");return "";}
}
string __main_btnlock_click(){
try{
// Locks the panel: all buttons go off, the two Unlock buttons appear and both flags are cleared;
// both must be pressed to unlock.
__main_buttonslock("false");
__main_btnlock1.Visible=true;
__main_btnlock2.Visible=true;
var__main_lock1="false";
var__main_lock2="false";
return "";
}catch(Exception e){ShowError(e,"_main_btnlock_click");return "";}
}
string __main_setvolume(string var__main_i){
try{
__main_fmod.Volume=((int)(__main_fmod.Volume+(var__main_i=="" ? 0 : double.Parse(var__main_i,cul))));
__main_volbar.Value=__main_fmod.Volume;
__main_volbar.Refresh();
return "";
}catch(Exception e){ShowError(e,"_main_setvolume");return "";}
}
string __main_btnlock1_click(){
try{
// Each Unlock press starts timerlock. If the other button was already pressed the panel unlocks;
// otherwise the press is remembered in its flag and its button hides. If timerlock ticks first,
// both buttons return and both flags reset, so the two presses must fall within one interval.
__main_timerlock.Enabled=true;
if ((var__main_lock2.ToLower(cul)==("true"))){
__main_unlock();
}
__main_btnlock1.Visible=false;
var__main_lock1="true";
return "";
}catch(Exception e){ShowError(e,"_main_btnlock1_click");return "";}
}
string __main_btnlock2_click(){
try{
__main_timerlock.Enabled=true;
if ((var__main_lock1.ToLower(cul)==("true"))){
__main_unlock();
}
__main_btnlock2.Visible=false;
var__main_lock2="true";
return "";
}catch(Exception e){ShowError(e,"_main_btnlock2_click");return "";}
}
string __main_unlock(){
try{
// Stops timerlock so its tick cannot bring the Unlock buttons back after unlocking.
__main_timerlock.Enabled=false;
__main_btnlock1.Visible=false;
__main_btnlock2.Visible=false;
__main_buttonslock("true");
return "";
}catch(Exception e){ShowError(e,"_main_unlock");return "";}
}
string __main_timerlock_tick(){
try{
// Runs when the second Unlock press did not come in time: one-shot, it re-arms both buttons.
__main_timerlock.Enabled=false;
__main_btnlock1.Visible=true;
__main_btnlock2.Visible=true;
var__main_lock1="false";
var__main_lock2="false";
return "";
}catch(Exception e){ShowError(e,"_main_timerlock_tick");return "";}
}
string __main_save_options(){
int errortag=0;
try{
// Writes opc[0..7] as eight lines and confirms with msg[26]; on failure the retry pass shows
// msg[24] instead.
if (err_main_save_options==1) {
err_main_save_options=0;
MessageBox.Show(var__main_msg[24]??"","",MessageBoxButtons.OK,MessageBoxIcon.Question,MessageBoxDefaultButton.Button1);
return "";
}
errortag=1;
htStreams.Add("_main_fpref",new CStreamWriter(System.IO.Path.Combine(b4pdir,var__main_cpref),false,System.Text.Encoding.ASCII));
for(int var__main_i=0;var__main_i<=7;var__main_i++){
((System.IO.StreamWriter)htStreams["_main_fpref"]).WriteLine(var__main_opc[var__main_i]??"");
}
if (htStreams.Contains("_main_fpref")){((IStream)htStreams["_main_fpref"]).Close();htStreams.Remove("_main_fpref");System.GC.Collect();}
MessageBox.Show(var__main_msg[26]??"","",MessageBoxButtons.OK,MessageBoxIcon.Question,MessageBoxDefaultButton.Button1);
return "";
}catch(Exception e){if (errortag>0){lastError=e;err_main_save_options=errortag; return __main_save_options();}
ShowError(e,"_main_save_options");return "";}
}
string __main_load_options(){
int errortag=0;
try{
if (err_main_load_options==1) {
err_main_load_options=0;
MessageBox.Show(var__main_msg[19]??"","",MessageBoxButtons.OK,MessageBoxIcon.Question,MessageBoxDefaultButton.Button1);
// Defaults after a failed read: language "en", no delete prompt, move and auto-next on, steps of 3
// s, 20 s, 3 min and 15 min.
var__main_opc[0]="en";
var__main_opc[1]="0";
var__main_opc[2]="1";
var__main_opc[3]="1";
var__main_opc[4]="3";
var__main_opc[5]="20";
var__main_opc[6]="3";
var__main_opc[7]="15";
return "";
}
errortag=1;
htStreams.Add("_main_fpref",new CStreamReader(System.IO.Path.Combine(b4pdir,var__main_cpref),System.Text.Encoding.ASCII));
// Reads eight lines into opc[0..7]; missing lines become "@eof@" rather than defaults.
for(int var__main_i=0;var__main_i<=7;var__main_i++){
string var__main_line=((System.IO.StreamReader)htStreams["_main_fpref"]).ReadLine();
var__main_opc[var__main_i]=(var__main_line==null ? "@eof@" : var__main_line);
}
if (htStreams.Contains("_main_fpref")){((IStream)htStreams["_main_fpref"]).Close();htStreams.Remove("_main_fpref");System.GC.Collect();}
return "";
}catch(Exception e){if (errortag>0){lastError=e;err_main_load_options=errortag; return __main_load_options();}
ShowError(e,"_main_load_options");return "";}
}
string __main_load_texts(){
int errortag=0;
try{
// Second pass after a failure: falls back to the built-in English texts.
if (err_main_load_texts==1) {
err_main_load_texts=0;
MessageBox.Show("Error loading msgs","",MessageBoxButtons.OK,MessageBoxIcon.Question,MessageBoxDefaultButton.Button1);
__main_load_texts_defaults();
return "";
}
errortag=1;
htStreams.Add("_main_fmsg",new CStreamReader(System.IO.Path.Combine(b4pdir,var__main_cmsg),System.Text.Encoding.ASCII));
// Reads 29 lines into msg[0..28]; a short file leaves "@eof@" in the rest.
for(int var__main_i=0;var__main_i<=28;var__main_i++){
string var__main_line=((System.IO.StreamReader)htStreams["_main_fmsg"]).ReadLine();
var__main_msg[var__main_i]=(var__main_line==null ? "@eof@" : var__main_line);
}
// Derived captions join two texts: msg[15] "Move to" and msg[7] "LISTENED" give "Move to
// LISTENED". They must be rebuilt whenever msg changes, as the defaults routine also does.
var__main_msg_move=(var__main_msg[15]??"")+" "+(var__main_msg[7]??"");
var__main_msg_moving=(var__main_msg[9]??"")+" "+(var__main_msg[7]??"");
if (htStreams.Contains("_main_fmsg")){((IStream)htStreams["_main_fmsg"]).Close();htStreams.Remove("_main_fmsg");System.GC.Collect();}
return "";
}catch(Exception e){if (errortag>0){lastError=e;err_main_load_texts=errortag; return __main_load_texts();}
ShowError(e,"_main_load_texts");return "";}
}
string __main_load_texts_defaults(){
try{
// These indexes define the text file's layout: line n of the messages file replaces msg[n].
var__main_msg[0]="Play";
var__main_msg[1]="Pause";
var__main_msg[2]="Open";
var__main_msg[3]="Exit";
var__main_msg[4]="Open or Play track error";
var__main_msg[5]="Recent track load error";
var__main_msg[6]="Error saving last tracks";
var__main_msg[7]="LISTENED";
var__main_msg[8]="Error moving the file";
var__main_msg[9]="MOVING to";
var__main_msg[10]="Lock";
var__main_msg[11]="Recent Tracks";
var__main_msg[12]="Back";
var__main_msg[13]="Empty list";
var__main_msg[14]="Ask if Delete";
var__main_msg[15]="Move to";
var__main_msg[16]="Delete track?";
var__main_msg[17]="Delete failed";
var__main_msg[18]="Auto Play next";
var__main_msg[19]="Error loading Preferences";
var__main_msg[20]="Small sec. num:";
var__main_msg[21]="Great sec. num:";
var__main_msg[22]="Small min. num:";
var__main_msg[23]="Great min. num:";
var__main_msg[24]="Error saving Preferences";
var__main_msg[25]="Save Preferences";
var__main_msg[26]="Preferences Saved";
var__main_msg[27]="UnLock";
var__main_msg[28]="About VPPlayer";
var__main_msg_move=(var__main_msg[15]??"")+" "+(var__main_msg[7]??"");
var__main_msg_moving=(var__main_msg[9]??"")+" "+(var__main_msg[7]??"");
return "";
}catch(Exception e){ShowError(e,"_main_load_texts_defaults");return "";}
}
string __main_rename_buttons(){
try{
// Applies the loaded texts to the buttons whose captions are not set by name_buttons or
// play_track.
__main_btnexit.Text=var__main_msg[3]??"";
__main_btnlock.Text=var__main_msg[10]??"";
__main_btnlock1.Text=var__main_msg[27]??"";
__main_btnlock2.Text=var__main_msg[27]??"";
__main_btnopen.Text=var__main_msg[2]??"";
return "";
}catch(Exception e){ShowError(e,"_main_rename_buttons");return "";}
}

//

//
// MAIN INITIALIZATION
//
void initialize(){
// Registers every sub under its full name, then builds the menu form and the main form with their
// controls, registering each one in htControls. htSubs.Add throws on a repeated key, so this must
// run only once.
htSubs.Add("__main_rename_buttons",new del0(__main_rename_buttons));
htSubs.Add("__main_load_texts_defaults",new del0(__main_load_texts_defaults));
htSubs.Add("__main_load_texts",new del0(__main_load_texts));
htSubs.Add("__main_load_options",new del0(__main_load_options));
htSubs.Add("__main_save_options",new del0(__main_save_options));
htSubs.Add("__main_timerlock_tick",new del0(__main_timerlock_tick));
htSubs.Add("__main_unlock",new del0(__main_unlock));
htSubs.Add("__main_btnlock2_click",new del0(__main_btnlock2_click));
htSubs.Add("__main_btnlock1_click",new del0(__main_btnlock1_click));
htSubs.Add("__main_setvolume",new del1(__main_setvolume));
htSubs.Add("__main_btnlock_click",new del0(__main_btnlock_click));
htSubs.Add("__main_btnmenu_click",new del0(__main_btnmenu_click));
htSubs.Add("__main_btnvolinc_click",new del0(__main_btnvolinc_click));
htSubs.Add("__main_btnvoldec_click",new del0(__main_btnvoldec_click));
htSubs.Add("__main_frmvpp_close",new del0(__main_frmvpp_close));
htSubs.Add("__main_btnexit_click",new del0(__main_btnexit_click));
htSubs.Add("__main_btn15mf_click",new del0(__main_btn15mf_click));
htSubs.Add("__main_btn3mf_click",new del0(__main_btn3mf_click));
htSubs.Add("__main_btn3mb_click",new del0(__main_btn3mb_click));
htSubs.Add("__main_btn15mb_click",new del0(__main_btn15mb_click));
htSubs.Add("__main_btn20f_click",new del0(__main_btn20f_click));
htSubs.Add("__main_btn20b_click",new del0(__main_btn20b_click));
htSubs.Add("__main_btn3f_click",new del0(__main_btn3f_click));
htSubs.Add("__main_btn3b_click",new del0(__main_btn3b_click));
htSubs.Add("__main_btnend_click",new del0(__main_btnend_click));
htSubs.Add("__main_btn0_click",new del0(__main_btn0_click));
htSubs.Add("__main_reposition",new del1(__main_reposition));
htSubs.Add("__main_buttonslock",new del1(__main_buttonslock));
htSubs.Add("__main_buttonsenabled",new del1(__main_buttonsenabled));
htSubs.Add("__main_formattime",new del1(__main_formattime));
htSubs.Add("__main_timer1_tick",new del0(__main_timer1_tick));
htSubs.Add("__main_play_next",new del0(__main_play_next));
htSubs.Add("__main_trydelete",new del0(__main_trydelete));
htSubs.Add("__main_move_file",new del0(__main_move_file));
htSubs.Add("__main_finish",new del0(__main_finish));
htSubs.Add("__main_btnopen_click",new del0(__main_btnopen_click));
htSubs.Add("__main_btnplay_click",new del0(__main_btnplay_click));
htSubs.Add("__main_play_track",new del1(__main_play_track));
htSubs.Add("__main_choose_track",new del0(__main_choose_track));
htSubs.Add("__main_purge_tracks",new del0(__main_purge_tracks));
htSubs.Add("__main_load_opened_tracks",new del0(__main_load_opened_tracks));
htSubs.Add("__main_name_buttons",new del0(__main_name_buttons));
htSubs.Add("__main_init",new del0(__main_init));
htSubs.Add("__main_app_start",new del0(__main_app_start));
htSubs.Add("__menu_btnabout_click",new del0(__menu_btnabout_click));
htSubs.Add("__menu_winabout",new del0(__menu_winabout));
htSubs.Add("__menu_btnok_click",new del0(__menu_btnok_click));
htSubs.Add("__menu_multdisplay",new del0(__menu_multdisplay));
htSubs.Add("__menu_btnmult_click",new del0(__menu_btnmult_click));
htSubs.Add("__menu_btnmore_click",new del0(__menu_btnmore_click));
htSubs.Add("__menu_btnless_click",new del0(__menu_btnless_click));
htSubs.Add("__menu_get_value",new del0(__menu_get_value));
htSubs.Add("__menu_recentchoice",new del1(__menu_recentchoice));
htSubs.Add("__menu_menurecent",new del0(__menu_menurecent));
htSubs.Add("__menu_mymenuchoice",new del2(__menu_mymenuchoice));
htSubs.Add("__menu_lbxmenu_selectionchanged",new del2(__menu_lbxmenu_selectionchanged));
htSubs.Add("__menu_menudisplay",new del0(__menu_menudisplay));
htSubs.Add("__menu_mymenu",new del0(__menu_mymenu));
//
// MENU FORMS INSTANTIATION
//


// Creating form .__menu_frmmenu
__menu_frmmenu=new Dbasic.EnhancedControls.CEnhancedForm(this);
__menu_frmmenu.name="__menu_frmmenu";
__menu_frmmenu.Text="Menu";
__menu_frmmenu.BackColor=Color.LightGray;
// Paints the new background colour onto the form's drawing surface right after BackColor is set.
__menu_frmmenu.graphics.FillRectangle(new System.Drawing.SolidBrush(__menu_frmmenu.BackColor),0,0,__menu_frmmenu.Width,__menu_frmmenu.Height);
__menu_frmmenu.AddEvents();
htControls.Add("__menu_frmmenu",__menu_frmmenu);

// Creating .__menu_btnok
__menu_btnok=new Dbasic.EnhancedControls.CEnhancedButton(this);
__menu_btnok.name="__menu_btnok";
__menu_btnok.Left=190;
__menu_btnok.Top=215;
__menu_btnok.Width=45;
__menu_btnok.Height=50;
__menu_btnok.Text="OK";
__menu_btnok.BackColor=Color.Red;
__menu_btnok.ForeColor=Color.FromArgb(-14474461);
__menu_btnok.Enabled=true;
// The editor buttons start hidden; get_value shows them and btnok_click hides them again.
__menu_btnok.Visible=false;
__menu_btnok.Font=new System.Drawing.Font(__menu_btnok.Font.Name,14,__menu_btnok.Font.Style);
__menu_btnok.AddEvents();
__menu_frmmenu.Controls.Add(__menu_btnok);
htControls.Add("__menu_btnok",__menu_btnok);

// Creating .__menu_btnmult
__menu_btnmult=new Dbasic.EnhancedControls.CEnhancedButton(this);
__menu_btnmult.name="__menu_btnmult";
__menu_btnmult.Left=5;
__menu_btnmult.Top=215;
__menu_btnmult.Width=45;
__menu_btnmult.Height=50;
// This caption is replaced by multdisplay when the editor opens.
__menu_btnmult.Text="x5";
__menu_btnmult.BackColor=Color.Yellow;
__menu_btnmult.ForeColor=Color.FromArgb(-14474461);
__menu_btnmult.Enabled=true;
__menu_btnmult.Visible=false;
__menu_btnmult.Font=new System.Drawing.Font(__menu_btnmult.Font.Name,14,__menu_btnmult.Font.Style);
__menu_btnmult.AddEvents();
__menu_frmmenu.Controls.Add(__menu_btnmult);
htControls.Add("__menu_btnmult",__menu_btnmult);

// Creating .__menu_btnmore
__menu_btnmore=new Dbasic.EnhancedControls.CEnhancedButton(this);
__menu_btnmore.name="__menu_btnmore";
__menu_btnmore.Left=125;
__menu_btnmore.Top=215;
__menu_btnmore.Width=55;
__menu_btnmore.Height=50;
__menu_btnmore.Text="+";
__menu_btnmore.BackColor=Color.FromArgb(-14800997);
__menu_btnmore.ForeColor=Color.White;
__menu_btnmore.Enabled=true;
__menu_btnmore.Visible=false;
__menu_btnmore.Font=new System.Drawing.Font(__menu_btnmore.Font.Name,20,__menu_btnmore.Font.Style);
__menu_btnmore.AddEvents();
__menu_frmmenu.Controls.Add(__menu_btnmore);
htControls.Add("__menu_btnmore",__menu_btnmore);

// Creating .__menu_btnless
__menu_btnless=new Dbasic.EnhancedControls.CEnhancedButton(this);
__menu_btnless.name="__menu_btnless";
__menu_btnless.Left=60;
__menu_btnless.Top=215;
__menu_btnless.Width=55;
__menu_btnless.Height=50;
__menu_btnless.Text="-";
__menu_btnless.BackColor=Color.FromArgb(-4801807);
__menu_btnless.ForeColor=Color.Black;
__menu_btnless.Enabled=true;
__menu_btnless.Visible=false;
__menu_btnless.Font=new System.Drawing.Font(__menu_btnless.Font.Name,20,__menu_btnless.Font.Style);
__menu_btnless.AddEvents();
__menu_frmmenu.Controls.Add(__menu_btnless);
htControls.Add("__menu_btnless",__menu_btnless);

// Creating .__menu_lbxmenu
__menu_lbxmenu=new Dbasic.EnhancedControls.CEnhancedListBox(this);
__menu_lbxmenu.name="__menu_lbxmenu";
__menu_lbxmenu.Left=0;
__menu_lbxmenu.Top=0;
__menu_lbxmenu.Width=240;
__menu_lbxmenu.Height=269;
__menu_lbxmenu.Text="";
__menu_lbxmenu.BackColor=Color.FromArgb(-56);
__menu_lbxmenu.ForeColor=Color.FromArgb(-14474461);
__menu_lbxmenu.Enabled=true;
__menu_lbxmenu.Visible=true;
__menu_lbxmenu.Font=new System.Drawing.Font(__menu_lbxmenu.Font.Name,9,__menu_lbxmenu.Font.Style);
__menu_frmmenu.Controls.Add(__menu_lbxmenu);
htControls.Add("__menu_lbxmenu",__menu_lbxmenu);
__menu_lbxmenu.AddEvents();

//
// MAIN FORMS INSTANTIATION
//


// Creating form .__main_frmvpp
__main_frmvpp=new Dbasic.EnhancedControls.CEnhancedForm(this);
__main_frmvpp.name="__main_frmvpp";
__main_frmvpp.Text="VPP";
__main_frmvpp.BackColor=Color.Black;
__main_frmvpp.graphics.FillRectangle(new System.Drawing.SolidBrush(__main_frmvpp.BackColor),0,0,__main_frmvpp.Width,__main_frmvpp.Height);
__main_frmvpp.AddEvents();
htControls.Add("__main_frmvpp",__main_frmvpp);

// creating .__main_lbltrack
__main_lbltrack=new Dbasic.EnhancedControls.CEnhancedLabel(this);
__main_lbltrack.name="__main_lbltrack";
__main_lbltrack.Left=4;
__main_lbltrack.Top=4;
__main_lbltrack.Width=192;
__main_lbltrack.Height=30;
__main_lbltrack.Text=".";
__main_lbltrack.BackColor=Color.FromArgb(-56);
__main_lbltrack.ForeColor=Color.Black;
__main_lbltrack.Enabled=true;
__main_lbltrack.Visible=true;
__main_lbltrack.Transparent=false;
__main_lbltrack.Font=new System.Drawing.Font(__main_lbltrack.Font.Name,10,__main_lbltrack.Font.Style);
__main_frmvpp.Controls.Add(__main_lbltrack);
htControls.Add("__main_lbltrack",__main_lbltrack);


// Creating .__main_btnend
__main_btnend=new Dbasic.EnhancedControls.CEnhancedButton(this);
__main_btnend.name="__main_btnend";
__main_btnend.Left=200;
__main_btnend.Top=4;
__main_btnend.Width=35;
__main_btnend.Height=31;
__main_btnend.Text=">|";
__main_btnend.BackColor=Color.Red;
__main_btnend.ForeColor=Color.FromArgb(-14474461);
__main_btnend.Enabled=true;
__main_btnend.Visible=true;
__main_btnend.Font=new System.Drawing.Font(__main_btnend.Font.Name,12,__main_btnend.Font.Style);
__main_btnend.AddEvents();
__main_frmvpp.Controls.Add(__main_btnend);
htControls.Add("__main_btnend",__main_btnend);


// Creating .__main_btnlock1
__main_btnlock1=new Dbasic.EnhancedControls.CEnhancedButton(this);
__main_btnlock1.name="__main_btnlock1";
__main_btnlock1.Left=85;
__main_btnlock1.Top=75;
__main_btnlock1.Width=66;
__main_btnlock1.Height=50;
__main_btnlock1.Text="Unlock";
__main_btnlock1.BackColor=Color.Red;
__main_btnlock1.ForeColor=Color.FromArgb(-14474461);
__main_btnlock1.Enabled=true;
// Both Unlock buttons start hidden; btnlock_click and timerlock_tick show them.
__main_btnlock1.Visible=false;
__main_btnlock1.Font=new System.Drawing.Font(__main_btnlock1.Font.Name,9,__main_btnlock1.Font.Style);
__main_btnlock1.AddEvents();
__main_frmvpp.Controls.Add(__main_btnlock1);
htControls.Add("__main_btnlock1",__main_btnlock1);


// Creating .__main_btnmenu
__main_btnmenu=new Dbasic.EnhancedControls.CEnhancedButton(this);
__main_btnmenu.name="__main_btnmenu";
__main_btnmenu.Left=65;
__main_btnmenu.Top=63;
__main_btnmenu.Width=50;
__main_btnmenu.Height=48;
__main_btnmenu.Text="Menu";
__main_btnmenu.BackColor=Color.FromArgb(-4954265);
__main_btnmenu.ForeColor=Color.FromArgb(-14474461);
__main_btnmenu.Enabled=true;
__main_btnmenu.Visible=true;
__main_btnmenu.Font=new System.Drawing.Font(__main_btnmenu.Font.Name,10,__main_btnmenu.Font.Style);
__main_btnmenu.AddEvents();
__main_frmvpp.Controls.Add(__main_btnmenu);
htControls.Add("__main_btnmenu",__main_btnmenu);


// Creating .__main_btnlock2
__main_btnlock2=new Dbasic.EnhancedControls.CEnhancedButton(this);
__main_btnlock2.name="__main_btnlock2";
__main_btnlock2.Left=85;
__main_btnlock2.Top=200;
__main_btnlock2.Width=66;
__main_btnlock2.Height=50;
__main_btnlock2.Text="Unlock";
__main_btnlock2.BackColor=Color.Red;
__main_btnlock2.ForeColor=Color.FromArgb(-14474461);
__main_btnlock2.Enabled=true;
__main_btnlock2.Visible=false;
__main_btnlock2.Font=new System.Drawing.Font(__main_btnlock2.Font.Name,9,__main_btnlock2.Font.Style);
__main_btnlock2.AddEvents();
__main_frmvpp.Controls.Add(__main_btnlock2);
htControls.Add("__main_btnlock2",__main_btnlock2);


// Creating .__main_btnlock
__main_btnlock=new Dbasic.EnhancedControls.CEnhancedButton(this);
__main_btnlock.name="__main_btnlock";
__main_btnlock.Left=131;
__main_btnlock.Top=219;
__main_btnlock.Width=44;
__main_btnlock.Height=47;
__main_btnlock.Text="Lock";
__main_btnlock.BackColor=Color.FromArgb(-10547883);
__main_btnlock.ForeColor=Color.White;
__main_btnlock.Enabled=true;
__main_btnlock.Visible=true;
__main_btnlock.Font=new System.Drawing.Font(__main_btnlock.Font.Name,9,__main_btnlock.Font.Style);
__main_btnlock.AddEvents();
__main_frmvpp.Controls.Add(__main_btnlock);
htControls.Add("__main_btnlock",__main_btnlock);


// Creating .__main_btnvolinc
__main_btnvolinc=new Dbasic.EnhancedControls.CEnhancedButton(this);
__main_btnvolinc.name="__main_btnvolinc";
__main_btnvolinc.Left=180;
__main_btnvolinc.Top=74;
__main_btnvolinc.Width=55;
__main_btnvolinc.Height=36;
__main_btnvolinc.Text="+";
__main_btnvolinc.BackColor=Color.FromArgb(-14800997);
__main_btnvolinc.ForeColor=Color.White;
__main_btnvolinc.Enabled=true;
__main_btnvolinc.Visible=true;
__main_btnvolinc.Font=new System.Drawing.Font(__main_btnvolinc.Font.Name,22,__main_btnvolinc.Font.Style);
__main_btnvolinc.AddEvents();
__main_frmvpp.Controls.Add(__main_btnvolinc);
htControls.Add("__main_btnvolinc",__main_btnvolinc);


// Creating .__main_btnvoldec
__main_btnvoldec=new Dbasic.EnhancedControls.CEnhancedButton(this);
__main_btnvoldec.name="__main_btnvoldec";
__main_btnvoldec.Left=125;
__main_btnvoldec.Top=74;
__main_btnvoldec.Width=55;
__main_btnvoldec.Height=36;
__main_btnvoldec.Text="-";
__main_btnvoldec.BackColor=Color.FromArgb(-4801807);
__main_btnvoldec.ForeColor=Color.Black;
__main_btnvoldec.Enabled=true;
__main_btnvoldec.Visible=true;
__main_btnvoldec.Font=new System.Drawing.Font(__main_btnvoldec.Font.Name,30,__main_btnvoldec.Font.Style);
__main_btnvoldec.AddEvents();
__main_frmvpp.Controls.Add(__main_btnvoldec);
htControls.Add("__main_btnvoldec",__main_btnvoldec);


// Creating .__main_btnopen
__main_btnopen=new Dbasic.EnhancedControls.CEnhancedButton(this);
__main_btnopen.name="__main_btnopen";
__main_btnopen.Left=5;
__main_btnopen.Top=63;
__main_btnopen.Width=50;
__main_btnopen.Height=49;
__main_btnopen.Text="Open";
__main_btnopen.BackColor=Color.FromArgb(-128);
__main_btnopen.ForeColor=Color.FromArgb(-14474461);
__main_btnopen.Enabled=true;
__main_btnopen.Visible=true;
__main_btnopen.Font=new System.Drawing.Font(__main_btnopen.Font.Name,10,__main_btnopen.Font.Style);
__main_btnopen.AddEvents();
__main_frmvpp.Controls.Add(__main_btnopen);
htControls.Add("__main_btnopen",__main_btnopen);


// Creating .__main_btnexit
__main_btnexit=new Dbasic.EnhancedControls.CEnhancedButton(this);
__main_btnexit.name="__main_btnexit";
__main_btnexit.Left=185;
__main_btnexit.Top=219;
__main_btnexit.Width=50;
__main_btnexit.Height=47;
__main_btnexit.Text="Exit";
__main_btnexit.BackColor=Color.FromArgb(-10723729);
__main_btnexit.ForeColor=Color.FromArgb(-128);
__main_btnexit.Enabled=true;
__main_btnexit.Visible=true;
__main_btnexit.Font=new System.Drawing.Font(__main_btnexit.Font.Name,12,__main_btnexit.Font.Style);
__main_btnexit.AddEvents();
__main_frmvpp.Controls.Add(__main_btnexit);
htControls.Add("__main_btnexit",__main_btnexit);


// Creating .__main_btn15mf
__main_btn15mf=new Dbasic.EnhancedControls.CEnhancedButton(this);
__main_btn15mf.name="__main_btn15mf";
__main_btn15mf.Left=185;
__main_btn15mf.Top=115;
__main_btn15mf.Width=50;
__main_btn15mf.Height=47;
__main_btn15mf.Text="+15m";
__main_btn15mf.BackColor=Color.FromArgb(-11477836);
__main_btn15mf.ForeColor=Color.FromArgb(-14474461);
__main_btn15mf.Enabled=true;
__main_btn15mf.Visible=true;
__main_btn15mf.Font=new System.Drawing.Font(__main_btn15mf.Font.Name,10,__main_btn15mf.Font.Style);
__main_btn15mf.AddEvents();
__main_frmvpp.Controls.Add(__main_btn15mf);
htControls.Add("__main_btn15mf",__main_btn15mf);


// Creating .__main_btn3mf
__main_btn3mf=new Dbasic.EnhancedControls.CEnhancedButton(this);
__main_btn3mf.name="__main_btn3mf";
__main_btn3mf.Left=125;
__main_btn3mf.Top=115;
__main_btn3mf.Width=50;
__main_btn3mf.Height=47;
__main_btn3mf.Text="+3m";
__main_btn3mf.BackColor=Color.FromArgb(-5577036);
__main_btn3mf.ForeColor=Color.FromArgb(-14474461);
__main_btn3mf.Enabled=true;
__main_btn3mf.Visible=true;
__main_btn3mf.Font=new System.Drawing.Font(__main_btn3mf.Font.Name,10,__main_btn3mf.Font.Style);
__main_btn3mf.AddEvents();
__main_frmvpp.Controls.Add(__main_btn3mf);
htControls.Add("__main_btn3mf",__main_btn3mf);


// Creating .__main_btn3mb
__main_btn3mb=new Dbasic.EnhancedControls.CEnhancedButton(this);
__main_btn3mb.name="__main_btn3mb";
__main_btn3mb.Left=65;
__main_btn3mb.Top=115;
__main_btn3mb.Width=50;
__main_btn3mb.Height=47;
__main_btn3mb.Text="-3m";
__main_btn3mb.BackColor=Color.FromArgb(-5577036);
__main_btn3mb.ForeColor=Color.FromArgb(-14474461);
__main_btn3mb.Enabled=true;
__main_btn3mb.Visible=true;
__main_btn3mb.Font=new System.Drawing.Font(__main_btn3mb.Font.Name,10,__main_btn3mb.Font.Style);
__main_btn3mb.AddEvents();
__main_frmvpp.Controls.Add(__main_btn3mb);
htControls.Add("__main_btn3mb",__main_btn3mb);


// Creating .__main_btn15mb
__main_btn15mb=new Dbasic.EnhancedControls.CEnhancedButton(this);
__main_btn15mb.name="__main_btn15mb";
__main_btn15mb.Left=5;
__main_btn15mb.Top=115;
__main_btn15mb.Width=50;
__main_btn15mb.Height=49;
__main_btn15mb.Text="-15m";
__main_btn15mb.BackColor=Color.FromArgb(-11477836);
__main_btn15mb.ForeColor=Color.FromArgb(-14474461);
__main_btn15mb.Enabled=true;
__main_btn15mb.Visible=true;
__main_btn15mb.Font=new System.Drawing.Font(__main_btn15mb.Font.Name,10,__main_btn15mb.Font.Style);
__main_btn15mb.AddEvents();
__main_frmvpp.Controls.Add(__main_btn15mb);
htControls.Add("__main_btn15mb",__main_btn15mb);


// Creating .__main_btn0
__main_btn0=new Dbasic.EnhancedControls.CEnhancedButton(this);
__main_btn0.name="__main_btn0";
__main_btn0.Left=5;
__main_btn0.Top=219;
__main_btn0.Width=44;
__main_btn0.Height=47;
__main_btn0.Text="|<";
__main_btn0.BackColor=Color.FromArgb(-128);
__main_btn0.ForeColor=Color.FromArgb(-14474461);
__main_btn0.Enabled=true;
__main_btn0.Visible=true;
__main_btn0.Font=new System.Drawing.Font(__main_btn0.Font.Name,12,__main_btn0.Font.Style);
__main_btn0.AddEvents();
__main_frmvpp.Controls.Add(__main_btn0);
htControls.Add("__main_btn0",__main_btn0);


// Creating .__main_btn20f
__main_btn20f=new Dbasic.EnhancedControls.CEnhancedButton(this);
__main_btn20f.name="__main_btn20f";
__main_btn20f.Left=185;
__main_btn20f.Top=167;
__main_btn20f.Width=50;
__main_btn20f.Height=49;
__main_btn20f.Text="+20s";
__main_btn20f.BackColor=Color.FromArgb(-16062721);
__main_btn20f.ForeColor=Color.FromArgb(-14474461);
__main_btn20f.Enabled=true;
__main_btn20f.Visible=true;
__main_btn20f.Font=new System.Drawing.Font(__main_btn20f.Font.Name,10,__main_btn20f.Font.Style);
__main_btn20f.AddEvents();
__main_frmvpp.Controls.Add(__main_btn20f);
htControls.Add("__main_btn20f",__main_btn20f);


// Creating .__main_btn20b
__main_btn20b=new Dbasic.EnhancedControls.CEnhancedButton(this);
__main_btn20b.name="__main_btn20b";
__main_btn20b.Left=5;
__main_btn20b.Top=167;
__main_btn20b.Width=50;
__main_btn20b.Height=49;
__main_btn20b.Text="-20s";
__main_btn20b.BackColor=Color.FromArgb(-16062721);
__main_btn20b.ForeColor=Color.FromArgb(-14474461);
__main_btn20b.Enabled=true;
__main_btn20b.Visible=true;
__main_btn20b.Font=new System.Drawing.Font(__main_btn20b.Font.Name,10,__main_btn20b.Font.Style);
__main_btn20b.AddEvents();
__main_frmvpp.Controls.Add(__main_btn20b);
htControls.Add("__main_btn20b",__main_btn20b);


// Creating .__main_btn3b
__main_btn3b=new Dbasic.EnhancedControls.CEnhancedButton(this);
__main_btn3b.name="__main_btn3b";
__main_btn3b.Left=65;
__main_btn3b.Top=167;
__main_btn3b.Width=50;
__main_btn3b.Height=49;
__main_btn3b.Text="- 3s";
__main_btn3b.BackColor=Color.FromArgb(-7536641);
__main_btn3b.ForeColor=Color.FromArgb(-14474461);
__main_btn3b.Enabled=true;
__main_btn3b.Visible=true;
__main_btn3b.Font=new System.Drawing.Font(__main_btn3b.Font.Name,10,__main_btn3b.Font.Style);
__main_btn3b.AddEvents();
__main_frmvpp.Controls.Add(__main_btn3b);
htControls.Add("__main_btn3b",__main_btn3b);

// creating .__main_lblcounter
__main_lblcounter=new Dbasic.EnhancedControls.CEnhancedLabel(this);
__main_lblcounter.name="__main_lblcounter";
__main_lblcounter.Left=5;
__main_lblcounter.Top=42;
__main_lblcounter.Width=108;
__main_lblcounter.Height=20;
// This placeholder is replaced on the first tick by formattime output, whose hours have no leading
// zero.
__main_lblcounter.Text="00:00:00 / 00:00:00";
__main_lblcounter.BackColor=Color.Black;
__main_lblcounter.ForeColor=Color.FromArgb(-13504497);
__main_lblcounter.Enabled=true;
__main_lblcounter.Visible=true;
__main_lblcounter.Transparent=false;
__main_lblcounter.Font=new System.Drawing.Font(__main_lblcounter.Font.Name,8,__main_lblcounter.Font.Style);
__main_frmvpp.Controls.Add(__main_lblcounter);
htControls.Add("__main_lblcounter",__main_lblcounter);


// Creating .__main_timer1
__main_timer1=new Dbasic.EnhancedControls.CEnhancedTimer(this);
__main_timer1.name="__main_timer1";
__main_timer1.Enabled=false;
// With 1000 ms the counter updates once a second and the progress bar about every ten seconds.
__main_timer1.Interval=1000;
__main_timer1.AddEvents();
htControls.Add("__main_timer1",__main_timer1);


// Creating .__main_btn3f
__main_btn3f=new Dbasic.EnhancedControls.CEnhancedButton(this);
__main_btn3f.name="__main_btn3f";
__main_btn3f.Left=125;
__main_btn3f.Top=167;
__main_btn3f.Width=50;
__main_btn3f.Height=49;
__main_btn3f.Text="+ 3s";
__main_btn3f.BackColor=Color.FromArgb(-7536641);
__main_btn3f.ForeColor=Color.FromArgb(-14474461);
__main_btn3f.Enabled=true;
__main_btn3f.Visible=true;
__main_btn3f.Font=new System.Drawing.Font(__main_btn3f.Font.Name,10,__main_btn3f.Font.Style);
__main_btn3f.AddEvents();
__main_frmvpp.Controls.Add(__main_btn3f);
htControls.Add("__main_btn3f",__main_btn3f);


// Creating .__main_btnplay
__main_btnplay=new Dbasic.EnhancedControls.CEnhancedButton(this);
__main_btnplay.name="__main_btnplay";
__main_btnplay.Left=55;
__main_btnplay.Top=219;
__main_btnplay.Width=70;
__main_btnplay.Height=47;
__main_btnplay.Text="PLAY";
__main_btnplay.BackColor=Color.FromArgb(-2830136);
__main_btnplay.ForeColor=Color.FromArgb(-14474461);
__main_btnplay.Enabled=true;
__main_btnplay.Visible=true;
__main_btnplay.Font=new System.Drawing.Font(__main_btnplay.Font.Name,12,__main_btnplay.Font.Style);
__main_btnplay.AddEvents();
__main_frmvpp.Controls.Add(__main_btnplay);
htControls.Add("__main_btnplay",__main_btnplay);

// creating .__main_opendialog1
__main_opendialog1=new System.Windows.Forms.OpenFileDialog();
// The dialog lists only .mp3 and .ogg files, the same two types play_next searches for.
__main_opendialog1.Filter="mp3ogg|*.mp3;*.ogg";
htControls.Add("__main_opendialog1",__main_opendialog1);

// creating .__main_arlfiles
__main_arlfiles=new System.Collections.ArrayList();
// Registered under the name that play_next passes to Other.FileSearch.
htControls.Add("__main_arlfiles",__main_arlfiles);

// Creating .__main_timerlock
__main_timerlock=new Dbasic.EnhancedControls.CEnhancedTimer(this);
__main_timerlock.name="__main_timerlock";
__main_timerlock.Enabled=false;
// One second for the second Unlock press before timerlock_tick resets both.
__main_timerlock.Interval=1000;
__main_timerlock.AddEvents();
htControls.Add("__main_timerlock",__main_timerlock);
}
	void AddRuntimeEvent(string name,string eventName,string subName){
		// Enhanced controls wire the event themselves; any other object goes through
		// CEnhancedObject with its registry name.
		if(htControls[name] is IEnhancedControl){
			((IEnhancedControl)htControls[name]).AddRunTimeEvent(eventName,subName);
		}else{
			CEnhancedObject.AddRunTimeEvent(htControls[name],name,eventName,subName);
		}
	}

	public bool CompareEqual(string lSide,string rSide){
		// Treats "" and "0" as equal in either order, otherwise ordinal string equality: ("", "0")
		// and ("0", "") are true, ("0", "00") is false.
		if(  (lSide=="" && rSide=="0") || (lSide=="0" && rSide=="")   ){return true;}
		return lSide==rSide;
	}
	public bool LCompareEqual(string lSide,string rSide){
		// One-sided form: only an empty left side matches "0" on the right, so LCompareEqual(x,
		// "1") is plain equality.
		if(  (lSide=="" && rSide=="0")  ){return true;}
		return lSide==rSide;
	}
	public bool RCompareEqual(string lSide,string rSide){
		// Mirror form: only a left "0" matches an empty right side, as when the position is
		// compared with an empty length.
		if(  (lSide=="0" && rSide=="")  ){return true;}
		return lSide==rSide;
	}
	
	//Error handling function. Returns true to quit the program.
	public bool ShowError(Exception ex,string subName){
		// Returns true when the program should quit: at once if quitFlag is set, or after the user
		// answers No, which also sets quitFlag and closes mainForm. Only the timers that were
		// running are restarted after Yes.
		Cursor.Current=Cursors.Default;
		if(quitFlag){return true;}
		ArrayList alTimers=new ArrayList();
		object o;
		//Stop timers while the message box is shown.
		foreach(System.Collections.DictionaryEntry de in htControls){
			o=de.Value;
			if(o is System.Windows.Forms.Timer && ((System.Windows.Forms.Timer)o).Enabled){
				((System.Windows.Forms.Timer)o).Enabled=false;
				alTimers.Add(o);
			}
		}
		if( MessageBox.Show("An error occurred on sub "+subName+".\r\n\r\n"+ex.Message+"\r\nContinue?","Basic4ppc",MessageBoxButtons.YesNo,MessageBoxIcon.Stop,MessageBoxDefaultButton.Button1)==DialogResult.No ){
			quitFlag=true;
			if(mainForm!=null){mainForm.Close();}
			return true;
		}
		foreach(System.Windows.Forms.Timer t in alTimers){
			t.Enabled=true;
		}
		return false;
	}
	public void CloseProgram(){
		// Shuts everything down: quitFlag keeps later ShowError calls silent, open streams are
		// closed and cleared, forms other than mainForm are closed, timers disabled, and each
		// disposable entry disposed with Dispose errors ignored, before the registry is cleared.
		quitFlag=true;
		shownForm=null;
		if(CEnhancedObject.htObjectNames!=null){CEnhancedObject.htObjectNames.Clear();}
		foreach(System.Collections.DictionaryEntry de in htStreams){((IStream)de.Value).Close();}
		htStreams.Clear();
		object o;
		//First dispose those that are instances of the Form class. There may be some timers and others that depend on the forms.
		foreach(System.Collections.DictionaryEntry de in htControls){
			o=de.Value;
			if(o is Dbasic.EnhancedControls.CEnhancedForm && o!=mainForm){
				((Dbasic.EnhancedControls.CEnhancedForm)o).Close();
			}else if(o is System.Windows.Forms.Timer){
				((System.Windows.Forms.Timer)o).Enabled=false;
			}
			try{if(o!=null && o is IDisposable){((IDisposable)o).Dispose();}}catch{}
		}
		htControls.Clear();
		System.GC.Collect();
		Cursor.Current=Cursors.Default;
	}
}}
