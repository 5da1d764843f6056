/*
 * Runs a monthly timesheet form: a table with one row per day of the current month, holding the
 * day number, a two-letter weekday, hours and notes, which is loaded from or saved to an XML file
 * named after the month in the program folder. The constructor stores environment flags in thread
 * data slots. It then calls initialize, which registers the handler delegates in htSubs by name
 * and builds the form, text box, table and menus into htControls. Next, _globals fills the
 * month-name list, __main_app_start loads or generates the table, and the message loop starts.
 * Editing shows the text box from a menu and commits its text when the table selection changes,
 * which also saves the file. Each handler catches its own exceptions and passes them to ShowError,
 * which can end the program.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Globalization;
using System.IO;
using System.IO.Ports;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Dbasic.EnhancedControls;
using Microsoft.WindowsCE.Forms;


namespace Dbasic
{
	public class b4p
	{
		/// <summary>
		/// Handler signatures stored in htSubs: each returns a string and takes zero to three
		/// string arguments; only del0 and del2 are used here.
		/// </summary>
		public delegate string del0();
		public delegate string del1(string a);
		public delegate string del2(string a,string b);
		public delegate string del3(string a, string b, string c);
public CEnhancedForm mainForm;
public CEnhancedForm shownForm;
	public CEnhancedObject CEnhancedObject;
	public System.Collections.CaseInsensitiveComparer caseNotCompare;
public System.Collections.Comparer caseCompare;
public CCompareNumbers numbersCompare;
	public bool quitFlag = false;
	public System.Drawing.Color transColor=System.Drawing.Color.Violet;
	public System.Drawing.SolidBrush foreBrush=new System.Drawing.SolidBrush(System.Drawing.Color.Violet);
	
	public System.Collections.Hashtable htSubs = new System.Collections.Hashtable();
	public static CultureInfo cul= new CultureInfo("en-US", false);
	
	Other Other;
    /// <summary>
    /// Screen scale factors, defaulting to 1; layout code multiplies pixel sizes by them, so at 1
    /// the sizes stay as written.
    /// </summary>
    public static double scaleX = 1;
    public static double scaleY = 1;
    public static double fixX = 1;
    public static double fixY = 1;
    public static bool autoScale=false;
    object [] localVars;
    public string dateFormat;
    public string timeFormat;
	public CHtControls htControls  = new CHtControls();
	public string b4pdir;
	/// <summary>
	/// Holds "true" or "false" as text; the constructor parses it with bool.Parse into the "cPPC"
	/// thread slot.
	/// </summary>
	public static string cPPC;
	public System.Threading.Thread tdRunning;
	public System.Text.ASCIIEncoding ae= new System.Text.ASCIIEncoding();
	public string sender = "";
	Random rnd=new Random();
	
	public System.Exception lastError;
	string [] var__main_args;
	public Hashtable htStreams=new Hashtable();
	CEnhancedForm __main_form1;
	Microsoft.WindowsCE.Forms.InputPanel inputPanel = new Microsoft.WindowsCE.Forms.InputPanel();
	string var__main_m = "";
	string var__main_a = "";
	string var__main_s = "";
	OpenFileDialog __main_opendialog1;
	CEnhancedTextBox __main_textbox1;
	CEnhancedTable __main_table1;
	CEnhancedMenu __main_menu1;
	CEnhancedMenu __main_menu4;
	CEnhancedMenu __main_menu3;
	CEnhancedMenu __main_menu2;
	FormLib.FormLib __main_flb;
	string [] var__main_listm;
	string [] var__main_poffile;
	double var__main_d;
    [STAThread]
    static void Main(string[] args)
    {
    	new b4p(args);
    }
	public b4p(string [] args)
	{
		try{
		CEnhancedObject=new CEnhancedObject(this);
        Other = new Other(this);
		 dateFormat="MM/dd/yyyy";
        timeFormat="HH:mm";
          tdRunning=Thread.CurrentThread;
        // CodeBase comes as a "file:\" path, or "file:/" under Mono; the prefix is removed to get the program folder.
        b4pdir=Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetName().CodeBase);
	cPPC="true";
	if(b4pdir.StartsWith("file:")){
	b4pdir=b4pdir.Remove(0,b4pdir.StartsWith("file:\\")?6:5);
	// cPPC stays "true" when the path had no file: prefix or the platform is WinCE; only a
	// prefixed path on another platform gives "false".
	if(Environment.OSVersion.Platform!=PlatformID.WinCE){
	cPPC="false";
	}
	}
	// Named thread slots on the UI thread hand these flags and this instance to other code running
	// on the same thread.
	Thread.SetData(Thread.GetNamedDataSlot("cPPC"),bool.Parse(cPPC));
	Thread.SetData(Thread.GetNamedDataSlot("optimized"),true);
	Thread.SetData(Thread.GetNamedDataSlot("b4p"),this);
	Thread.SetData(Thread.GetNamedDataSlot("version"),6.9);
		var__main_args=args;
	autoScale=true;
		// The order matters: initialize creates __main_form1 and __main_table1, which
		// __main_app_start uses, and var__main_listm must be filled by _globals before
		// __main_app_start indexes it.
		initialize();
		_globals();
		__main_app_start();
		// Run starts only if a form was set as shownForm during start-up; otherwise the
		// constructor returns and the process ends.
		if(shownForm!=null)
		Application.Run(shownForm);
		}catch(Exception e)
		{
		MessageBox.Show("Error loading program.\n"+e.Message,"Basic4ppc",MessageBoxButtons.OK,MessageBoxIcon.Hand,MessageBoxDefaultButton.Button1);
		}
	}
private string _globals()
{
var__main_listm=new string[13];
var__main_poffile=new string[32];
// Index 0 is a blank placeholder, so DateTime.Month (1 to 12) indexes the month name directly;
// this replaces the 13-element array made just above.
var__main_listm=new string []{" ","Январь","Февраль","Март","Апрель","Май","Июнь","Июль","Август","Сентябрь","Октябрь","Ноябрь","Декабрь"};
	return "";
}
string __main_app_start(){
try{
string var__main_name="";
string var__main_year="";
string var__main_day="";
// Lower-casing and then replacing every "m" gives "MM/dd/yyyy", the pattern the day loop below
// uses to parse its built date strings.
dateFormat=@"mm/dd/yyyy".ToLower(cul).Replace("m","M");
__main_form1.show();
// Before the FormLib wrapper is replaced, the old instance is removed from the
// CEnhancedObject.htShemotAzamim object-to-name map, so that map never keeps a stale entry.
if(htControls["__main_flb"]!=null){
CEnhancedObject.htShemotAzamim.Remove(htControls["__main_flb"]);}
__main_flb=new FormLib.FormLib(((System.Windows.Forms.Form)CEnhancedObject.GetControlStringOrRef("main","Form1")), this);
htControls["__main_flb"]=__main_flb;
CEnhancedObject.htShemotAzamim[__main_flb]="__main_flb";
__main_flb.Resize+=new System.EventHandler(CEnhancedObject.MetapelEruim);
var__main_m=var__main_listm[DateTime.Now.Month]??"";
bool daysFound=false;
string monthText=DateTime.Now.Month.ToString(cul);
// Sets var__main_d to the month's day count: 31 or 30 from fixed lists; otherwise February, which
// gets 29 when the year divided by 4 has no fractional part and 28 when it does. The month text is
// never empty, so the loop ends after its first pass.
while (true){
if(monthText==@"1" || monthText==@"3" || monthText==@"5" || monthText==@"7" || monthText==@"8" || monthText==@"10" || monthText==@"12")
{
var__main_d=31;
daysFound=true;
}else if(monthText==@"4" || monthText==@"6" || monthText==@"9" || monthText==@"11")
{
var__main_d=30;
daysFound=true;
}else{
if(monthText==@""){
monthText=@"0";continue;}
if ((Math.Floor(DateTime.Now.Year/4d)-DateTime.Now.Year/4d).ToString(cul)==
@"0")
{
var__main_d=29;
}else{
var__main_d=28;
}
daysFound=true;
}
if (daysFound || monthText!=@""){ break; }
monthText=@"0";
}
// Load order: a file given as the first command-line argument, then "<month>.xml" in the program
// folder, and only when neither exists a newly generated month.
if(var__main_args.GetLength(0)>0){
__main_table1.LoadXML(var__main_args[0]??"");
}else{
if(File.Exists(b4pdir+"\\"+var__main_m+".xml")){
__main_table1.LoadXML(b4pdir+"\\"+var__main_m+".xml");
}else{
var__main_year=DateTime.Now.Year.ToString(cul);
// Four columns: the hours-typed first column is headed by the month name, the second by the last
// two digits of the year plus a suffix, the third holds hours and the fourth the notes.
__main_table1.AddCol(typeof(double),var__main_m,(int)(60*fixX),true);
__main_table1.AddCol(typeof(string),var__main_year.Remove(0,2)+@"г",(int)(60*fixX),false);
__main_table1.AddCol(typeof(double),@"Часы",(int)(60*fixX),false);
__main_table1.AddCol(typeof(string),@"примечания",(int)(Screen.PrimaryScreen.Bounds.Width/fixX*fixX),false);
var__main_day=@"1";
double lastDay=var__main_d;
// Walks days 1 to var__main_d inclusive, keeping var__main_day as the text of the loop counter so
// each row stores the day as a string.
for(double dayIndex=var__main_day==@""?0:double.Parse(var__main_day,cul);dayIndex<=lastDay;var__main_day=((dayIndex = dayIndex + 1)).ToString(cul))
{
var__main_a=var__main_day;
// Pads single-digit days so the date text matches "MM/dd/yyyy"; for example day 7 of month 3 gives
// "03/07/" followed by the year.
if((var__main_day==@""?0:double.Parse(var__main_day,cul))<10){
var__main_a=@"0"+var__main_day;
}
// DayOfWeek.ToString gives the English weekday name, which the checks below map to a two-letter
// abbreviation for the second column.
var__main_name=new DateTime(Other.DateTimeParse(string.Concat(new string[]{DateTime.Now.Month.ToString("d2",cul),@"/",var__main_a,@"/",DateTime.Now.Year.ToString(cul)}),dateFormat)).DayOfWeek.ToString();
if(LCompareEqual(var__main_name,@"Monday")){
var__main_s=@"пн";
}
if(LCompareEqual(var__main_name,@"Tuesday")){
var__main_s=@"вт";
}
if(LCompareEqual(var__main_name,@"Wednesday")){
var__main_s=@"ср";
}
if(LCompareEqual(var__main_name,@"Thursday")){
var__main_s=@"чт";
}
if(LCompareEqual(var__main_name,@"Friday")){
var__main_s=@"пт";
}
if(LCompareEqual(var__main_name,@"Saturday")){
var__main_s=@"сб";
}
if(LCompareEqual(var__main_name,@"Sunday")){
var__main_s=@"вс";
}
// Each new row starts with 0 hours and a single backslash as the note.
__main_table1.AddRow(new object[]{var__main_day,var__main_s,@"0","\\"});
}
}
}
// Applies the layout and selects today's row on start, whichever of the three load paths ran.
__main_flb_resize();
return "";
}catch(Exception e){
ShowError(e,"_main_app_start");
return "";
}
}
string __main_flb_resize(){
try{
inputPanel.Enabled=false;
// Selects the cell in row Day-1, which assumes rows run from day 1 in order, and the column that
// the second grid column style maps to.
__main_table1.CurrentCell=new System.Windows.Forms.DataGridCell(DateTime.Now.Day-1,__main_table1.dataTable.Columns[__main_table1.TableStyles[0].GridColumnStyles[1].MappingName].Ordinal);
// Dividing and then multiplying by fixX cancel out, so the table takes the full screen width, and
// its height is the screen height less 52 scaled pixels.
__main_table1.Width=(int)(Screen.PrimaryScreen.Bounds.Width/fixX*fixX);
__main_table1.Height=(int)((Screen.PrimaryScreen.Bounds.Height-52*scaleY)/fixY*fixY);
// Columns 0 to 2 each get a tenth of the table width and the notes column gets the width minus
// four tenths; for a width of 240 that gives 24, 24, 24 and 144.
__main_table1.TableStyles[0].GridColumnStyles[__main_table1.TableStyles[0].GridColumnStyles[0].MappingName].Width=(int)(__main_table1.Width/fixX/10*fixX);
__main_table1.TableStyles[0].GridColumnStyles[__main_table1.TableStyles[0].GridColumnStyles[1].MappingName].Width=(int)(__main_table1.Width/fixX/10*fixX);
__main_table1.TableStyles[0].GridColumnStyles[__main_table1.TableStyles[0].GridColumnStyles[2].MappingName].Width=(int)(__main_table1.Width/fixX/10*fixX);
__main_table1.TableStyles[0].GridColumnStyles[__main_table1.TableStyles[0].GridColumnStyles[3].MappingName].Width=(int)((__main_table1.Width/fixX-__main_table1.Width/fixX*4/10)*fixX);
__main_table1.Focus();
return "";
}catch(Exception e){
ShowError(e,"_main_flb_resize");
return "";
}
}
string __main_menu2_click(){
try{
// With mainForm set, closing it ends the run; otherwise CloseProgram releases the streams and
// controls directly.
if(mainForm!=null){
mainForm.Close();
}else{
CloseProgram();
}
return "";
}catch(Exception e){
ShowError(e,"_main_menu2_click");
return "";
}
}
string __main_menu1_click(){
try{
__main_textbox1.Visible=true;
__main_textbox1.Focus();
return "";
}catch(Exception e){
ShowError(e,"_main_menu1_click");
return "";
}
}
string __main_table1_selectionchanged(string var__main_colname, string var__main_row){
try{
// Fires when the user moves to another cell with the text box open: its text is committed to the
// row that was left, and the table is saved right away.
if(__main_textbox1.Visible && __main_textbox1.Text!=@"tellemex"){
__main_textbox1.Visible=false;
inputPanel.Enabled=false;
// Text goes into the hours column only when it is numeric and the hours column was selected; any
// other text or column writes it to that row's notes instead.
if(Other.IsNumber(__main_textbox1.Text).ToLower(cul)==@"true" && LCompareEqual(var__main_colname,@"Часы")){
// An empty row string becomes row 0 here, the same as the LCompareEqual rule that treats empty as
// "0".
__main_table1.SetCell(var__main_colname,(int)(var__main_row==@""?0:double.Parse(var__main_row,cul)),__main_textbox1.Text);
}else{
__main_table1.SetCell(@"примечания",(int)(var__main_row==@""?0:double.Parse(var__main_row,cul)),__main_textbox1.Text);
}
__main_table1.SaveXML(b4pdir+"\\"+var__main_m+".xml");
// Moves the selection back to the edited cell, so the save does not leave the cursor on the cell
// the user clicked.
__main_table1.CurrentCell=new System.Windows.Forms.DataGridCell((int)(var__main_row==@""?0:double.Parse(var__main_row,cul)),__main_table1.dataTable.Columns[var__main_colname].Ordinal);
}else if(__main_textbox1.Visible && __main_textbox1.Text==@"tellemex"){
inputPanel.Enabled=false;
MessageBox.Show(@"Автор: tellemex"+"\r\n"+@" (Петров Иван)",@"ТАБЕЛЬ V.1",MessageBoxButtons.OK,MessageBoxIcon.None,MessageBoxDefaultButton.Button1);
}
return "";
}catch(Exception e){
ShowError(e,"_main_table1_selectionchanged");
return "";
}
}
string __main_menu4_click(){
string var__main_nameOpen="";
string var__main_os="";
string var__main_name="";
try{
var__main_nameOpen=@"месяц|*.xml;*.tbl";
__main_opendialog1.Filter=var__main_nameOpen;
if(__main_opendialog1.ShowDialog()!=DialogResult.Cancel){
// Splits on both slash kinds so the last segment is the bare file name on either path style.
var__main_poffile=__main_opendialog1.FileName.Split("\\/".ToCharArray());
var__main_os=var__main_poffile[var__main_poffile.GetLength(0)-1];
var__main_name=var__main_os;
// Clearing and accepting changes empties the rows before LoadXML, so the new month is not appended
// to the old one.
__main_table1.dataTable.Clear();
__main_table1.dataTable.AcceptChanges();
// Drops the last four characters, the ".xml" or ".tbl" extension, so the month name sets the file later
// saves go to and the form title.
var__main_m=var__main_name.Remove(var__main_name.Length-4,4);
__main_table1.LoadXML(__main_opendialog1.FileName);
__main_form1.Text=var__main_m;
__main_flb_resize();
}
return "";
}catch(Exception e){
ShowError(e,"_main_menu4_click");
return "";
}
}
string __main_menu3_click(){
try{
// Shows the current cell's text in full, titled with the day number (row + 1), the month name and
// that row's weekday cell.
MessageBox.Show(__main_table1.GetCell(__main_table1.TableStyles[0].GridColumnStyles[__main_table1.CurrentCell.ColumnNumber].MappingName,__main_table1.CurrentCell.RowNumber,true),(__main_table1.CurrentCell.RowNumber+1).ToString(cul)+@" "+var__main_m+@" "+__main_table1.GetCell(__main_table1.TableStyles[0].GridColumnStyles[1].MappingName,__main_table1.CurrentCell.RowNumber,true),MessageBoxButtons.OK,MessageBoxIcon.None,MessageBoxDefaultButton.Button1);
return "";
}catch(Exception e){
ShowError(e,"_main_menu3_click");
return "";
}
}
public void CloseProgram()
{
	// With quitFlag set, ShowError returns at once, so errors raised while shutting down show no
	// dialog.
	quitFlag=true;
	shownForm=null;
	if(CEnhancedObject.htShemotAzamim != null)
	CEnhancedObject.htShemotAzamim.Clear();
	foreach(DictionaryEntry de in htStreams){
	((IStream)de.Value).Close();
	}
	htStreams.Clear();
	object tempObj;
	foreach(DictionaryEntry de in htControls){
	tempObj=de.Value;
	// mainForm is left open because closing it is what ends the run; other forms are closed and
	// timers stopped before each control is disposed.
	if((tempObj is CEnhancedForm) && (tempObj!=mainForm))
	((CEnhancedForm)tempObj).Close();
	else if((tempObj is System.Windows.Forms.Timer))
	((System.Windows.Forms.Timer)tempObj).Enabled=false;
	// A failed Dispose is ignored so the remaining controls still get released.
	try{
	if(tempObj != null && tempObj is IDisposable)
	((IDisposable)tempObj).Dispose();
	}catch{}
	}
	htControls.Clear();
	GC.Collect();
	Cursor.Current=Cursors.Default;
}

public bool ShowError(Exception ex,string subName)
{
Cursor.Current=Cursors.Default;
if(quitFlag) return true;
// Enabled timers are paused while the dialog is open so they cannot raise more errors behind it,
// and only those timers are started again if the user continues.
ArrayList timers = new ArrayList();
object o;
foreach(DictionaryEntry de in htControls)
{
 o=de.Value;
 if(o is System.Windows.Forms.Timer && ((System.Windows.Forms.Timer)o).Enabled)
 {
   ((System.Windows.Forms.Timer)o).Enabled = false;
   timers.Add(o);
 }
}
// Returns true when the user picks No, which sets quitFlag and closes mainForm if set, and false
// after Yes.
if(MessageBox.Show("An error occurred on sub "+subName+".\r\n\r\n"+ex.Message+"\r\nContinue?",
"Basic4ppc",MessageBoxButtons.YesNo,MessageBoxIcon.Error,MessageBoxDefaultButton.Button1)==DialogResult.No)
{
 quitFlag=true;
 if(mainForm!=null)
  mainForm.Close();
 return true;
}
else
{
 foreach(System.Windows.Forms.Timer t in timers)
  t.Enabled = true;
 return false;
}
}
/// <summary>
/// Treats an empty string and "0" as equal in either order; LCompareEqual accepts only an empty
/// left side against "0", and RCompareEqual only the reverse.
/// </summary>
public bool CompareEqual(string lSide,string rSide)
{
if((lSide=="" && rSide=="0")||(lSide=="0" && rSide==""))
return true;
return lSide==rSide;
}
public bool LCompareEqual(string lSide,string rSide)
{
if (lSide=="" && rSide=="0")
return true;
return lSide==rSide;
}
public bool RCompareEqual(string lSide,string rSide)
{
if (lSide=="0" && rSide=="")
return true;
return lSide==rSide;
}
	void AddRuntimeEvent(string name,string eventName,string subName)
	{
	// Controls that implement IEnhancedControl bind the named sub themselves; others are passed to
	// CEnhancedObject along with their name.
	if(htControls[name] is IEnhancedControl)
	((IEnhancedControl)htControls[name]).AddRunTimeEvent(eventName,subName);
	else
	 CEnhancedObject.AddRunTimeEvent(htControls[name],name,eventName,subName);
	}
	/// <summary>
	/// Registers every handler under its sub name, then creates each control, adds it to its parent
	/// and to htControls; the names used as keys are the ones __main_app_start and CloseProgram
	/// look up.
	/// </summary>
	void initialize()
	{
		htSubs.Add("__main_menu3_click",new del0(__main_menu3_click));
		htSubs.Add("__main_menu4_click",new del0(__main_menu4_click));
		htSubs.Add("__main_table1_selectionchanged",new del2(__main_table1_selectionchanged));
		htSubs.Add("__main_menu1_click",new del0(__main_menu1_click));
		htSubs.Add("__main_menu2_click",new del0(__main_menu2_click));
		htSubs.Add("__main_flb_resize",new del0(__main_flb_resize));
		htSubs.Add("__main_app_start",new del0(__main_app_start));
__main_form1 = new CEnhancedForm(this);
__main_form1.name="__main_form1";
__main_form1.Text="Табель";
__main_form1.BackColor=Color.FromArgb(-2894893);
// Paints the form's graphics with its back colour once at creation.
__main_form1.graphics.FillRectangle(new System.Drawing.SolidBrush(__main_form1.BackColor),0,0,__main_form1.Width,__main_form1.Height);
__main_form1.AddEvents();
htControls.Add("__main_form1",__main_form1);
__main_opendialog1 = new OpenFileDialog();
__main_opendialog1.Filter="All Files|*.*";
htControls.Add("__main_opendialog1",__main_opendialog1);
__main_textbox1 = new CEnhancedTextBox(this);
__main_textbox1.name="__main_textbox1";
__main_textbox1.Left=0;
__main_textbox1.Top=0;
__main_textbox1.Width=240;
__main_textbox1.Height=21;
// Starts hidden, holding "8" as default text until the edit menu shows it.
__main_textbox1.Text="8";
__main_textbox1.BackColor=Color.FromArgb(-1);
__main_textbox1.ForeColor=Color.FromArgb(-16777216);
__main_textbox1.Enabled=true;
__main_textbox1.Visible=false;
__main_textbox1.Font=new Font(__main_textbox1.Font.Name,9,__main_textbox1.Font.Style);
__main_textbox1.multiline=true;
__main_textbox1.AddEvents();
__main_form1.Controls.Add(__main_textbox1);
htControls.Add("__main_textbox1",__main_textbox1);
__main_table1 = new CEnhancedTable(this,"__main_table1");
__main_table1.name="__main_table1";
__main_table1.Left=0;
__main_table1.Top=0;
__main_table1.Width=240;
__main_table1.Text="";
__main_table1.propColor=Color.FromArgb(-657931);
__main_table1.Height=268;
__main_table1.ForeColor=Color.FromArgb(-16777216);
__main_table1.Enabled=true;
__main_table1.Visible=true;
__main_table1.Font=new Font(__main_table1.Font.Name,9,__main_table1.Font.Style);
__main_table1.AddEvents();
__main_form1.Controls.Add(__main_table1);
htControls.Add("__main_table1",__main_table1);
__main_menu1 = new CEnhancedMenu(this);
__main_menu1.name="__main_menu1";
__main_menu1.Text="Изменить";
__main_menu1.Enabled=true;
__main_menu1.Checked=false;
// The four menus are attached to the form in this order: edit, month, view and exit.
__main_menu1.AddToObject("__main_form1");
__main_menu1.AddEvents();
htControls.Add("__main_menu1",__main_menu1);
__main_menu4 = new CEnhancedMenu(this);
__main_menu4.name="__main_menu4";
__main_menu4.Text="Месяц";
__main_menu4.Enabled=true;
__main_menu4.Checked=false;
__main_menu4.AddToObject("__main_form1");
__main_menu4.AddEvents();
htControls.Add("__main_menu4",__main_menu4);
__main_menu3 = new CEnhancedMenu(this);
__main_menu3.name="__main_menu3";
__main_menu3.Text="Просмотр";
__main_menu3.Enabled=true;
__main_menu3.Checked=false;
__main_menu3.AddToObject("__main_form1");
__main_menu3.AddEvents();
htControls.Add("__main_menu3",__main_menu3);
__main_menu2 = new CEnhancedMenu(this);
__main_menu2.name="__main_menu2";
__main_menu2.Text="Выход";
__main_menu2.Enabled=true;
__main_menu2.Checked=false;
__main_menu2.AddToObject("__main_form1");
__main_menu2.AddEvents();
htControls.Add("__main_menu2",__main_menu2);
	}
	}
}
