/*
 * Runs the timesheet program end to end, once per call of Run, each time with its own arguments
 * and a job. The job runs on the first idle of the program's message loop. It finds the program,
 * its table and its edit box through the thread's "b4p" data slot and the control table. Meanwhile
 * a 50 ms timer answers message boxes with answer and drives the open dialog toward fileToOpen,
 * recording what it saw in boxes and listed. Month files are written next to the program's
 * assembly and in the temp folder, and are removed before and after each test.
 */
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Dbasic;
using Dbasic.EnhancedControls;
using Xunit;

// Each test starts the program, which blocks in its own message loop; the test acts from that loop
// (Application.Idle), closes the message boxes and file dialog that it reaches, and ends the program.
public class TimesheetTests : IDisposable
{
	/// <summary>
	/// Indexed by DateTime.Month, 1 to 12, so entry 0 is never read; the month name is also the
	/// first column's header and the month file's name.
	/// </summary>
	static string[] months={" ","Январь","Февраль","Март","Апрель","Май","Июнь","Июль","Август","Сентябрь","Октябрь","Ноябрь","Декабрь"};
	/// <summary>
	/// Indexed by (int)DayOfWeek, where Sunday is 0, to match the second column's text.
	/// </summary>
	static string[] weekdays={"вс","пн","вт","ср","чт","пт","сб"};
	string month=months[DateTime.Now.Month];
	/// <summary>
	/// CodeBase is a URI, so it is turned into a local path before its folder is taken.
	/// </summary>
	string dir=Path.GetDirectoryName(new Uri(typeof(b4p).Assembly.CodeBase).LocalPath);
	string tbl=Path.Combine(Path.GetTempPath(),"opened.tbl");
	b4p program;
	CEnhancedTable table;
	CEnhancedTextBox box;
	EventHandler job;
	Exception failure;
	System.Windows.Forms.Timer closer;
	/// <summary>
	/// The result given to each message box the closer finds; a test that changes it keeps the
	/// change for the rest of that test.
	/// </summary>
	DialogResult answer=DialogResult.OK;
	/// <summary>
	/// While this is null the closer cancels the open dialog instead of choosing a file.
	/// </summary>
	string fileToOpen;
	ArrayList boxes=new ArrayList();
	ArrayList listed=new ArrayList();

	public TimesheetTests()
	{
		// xUnit makes a new instance per test and disposes it afterwards, so files left by any
		// earlier run are removed both before and after each test.
		Dispose();
	}
	public void Dispose()
	{
		File.Delete(Path.Combine(dir,month+".xml"));
		File.Delete(Path.Combine(dir,"opened.xml"));
		File.Delete(tbl);
	}
	void Run(string[] args,EventHandler job)
	{
		this.job=job;
		failure=null;
		program=null;
		// Hooked before the program is made, since the constructor below does not return until the
		// program's loop ends.
		Application.Idle+=new EventHandler(idle);
		closer=new System.Windows.Forms.Timer();
		closer.Interval=50;
		closer.Tick+=new EventHandler(closeDialogs);
		closer.Start();
		// Blocks until the program ends; the instance is reached through the thread data slot, not
		// through this expression.
		new b4p(args);
		closer.Dispose();
		// Rethrows the job's exception on the test's own call, keeping its original stack trace.
		if(failure!=null)
			ExceptionDispatchInfo.Capture(failure).Throw();
	}
	void idle(object sender,EventArgs e)
	{
		// Unhooked at once, so the job runs on the first idle only.
		Application.Idle-=new EventHandler(idle);
		program=(b4p)Thread.GetData(Thread.GetNamedDataSlot("b4p"));
		table=(CEnhancedTable)program.htControls["__main_table1"];
		box=(CEnhancedTextBox)program.htControls["__main_textbox1"];
		// Without it the dialog opens in the folder that Mono remembers from an earlier run; when that
		// folder is gone, the dialog refuses every file from inside the closer and the run hangs.
		((FileDialog)program.htControls["__main_opendialog1"]).InitialDirectory=dir;
		// A failing assertion is held instead of escaping the message loop, so the program can
		// still be closed and Run can report it.
		try{
			job(sender,e);
		}catch(Exception ex){
			failure=ex;
		}
		// A job that already quit the program is left alone; otherwise closing the main form ends
		// the program and lets Run return.
		if(!program.quitFlag)
			program.mainForm.Close();
	}
	static object Field(object o,Type type,string name)
	{
		// Reads a private field. The type is passed apart from o because reflection on a subclass
		// does not return private fields declared by a base class, as with FileDialog's own parts.
		return type.GetField(name,BindingFlags.NonPublic|BindingFlags.Instance).GetValue(o);
	}
	void closeDialogs(object sender,EventArgs e)
	{
		foreach(Form form in Application.OpenForms)
		{
			// One message box is answered per tick: its caption and text are kept as
			// "caption|text", and setting DialogResult closes it.
			if(form.GetType().Name=="MessageBoxForm")
			{
				boxes.Add(form.Text+"|"+Field(form,form.GetType(),"msgbox_text"));
				form.DialogResult=answer;
				return;
			}
		}
		// The dialog is read from the program's controls, so nothing more is done until idle has
		// set program.
		if(program==null)
			return;
		FileDialog dialog=(FileDialog)program.htControls["__main_opendialog1"];
		Button open=(Button)Field(dialog,typeof(FileDialog),"openSaveButton");
		// This acts only while the dialog's form is shown. The listed file names are recorded
		// first, so a test can check the folder's contents even when the dialog is then cancelled.
		if(open.FindForm()!=null && open.FindForm().Visible)
		{
			foreach(ListViewItem item in ((ListView)Field(dialog,typeof(FileDialog),"mwfFileView")).Items)
				listed.Add(item.Text);
			if(fileToOpen==null)
			{
				((Button)Field(dialog,typeof(FileDialog),"cancelButton")).PerformClick();
				return;
			}
			((ComboBox)Field(dialog,typeof(FileDialog),"fileNameComboBox")).Text=fileToOpen;
			open.PerformClick();
		}
	}
	void Click(string menu)
	{
		((MenuItem)program.htControls[menu]).PerformClick();
	}
	void Enter(string text,int row,int column)
	{
		// Menu1 must show the edit box with focus. The text is typed and the current cell then
		// moved, and the tests expect that move to store the text and hide the box.
		Click("__main_menu1");
		Assert.True(box.Visible && box.Focused);
		box.Text=text;
		table.CurrentCell=new DataGridCell(row,column);
	}
	string Cell(string column,int row)
	{
		return table.GetCell(column,row,true);
	}

	[Fact]
	public void StartBuildsTheCurrentMonth()
	{
		Run(new string[0],new EventHandler(checkNewMonth));
	}
	void checkNewMonth(object sender,EventArgs e)
	{
		DateTime now=DateTime.Now;
		// The first two headers are the month name and the two-digit year with a suffix, e.g. 2025
		// gives "25г"; the other two are fixed.
		Assert.Equal(new string[]{month,(now.Year%100).ToString("d2")+"г","Часы","примечания"},new string[]{table.dataTable.Columns[0].ColumnName,table.dataTable.Columns[1].ColumnName,table.dataTable.Columns[2].ColumnName,table.dataTable.Columns[3].ColumnName});
		Assert.Equal(DateTime.DaysInMonth(now.Year,now.Month),table.dataTable.Rows.Count);
		for(int row=0;row<table.dataTable.Rows.Count;row++)
		{
			// Row r holds day r+1 and its weekday, with starting hours "0" and note "\\".
			Assert.Equal((row+1).ToString(),Cell(month,row));
			Assert.Equal(weekdays[(int)new DateTime(now.Year,now.Month,row+1).DayOfWeek],Cell(table.dataTable.Columns[1].ColumnName,row));
			Assert.Equal("0",Cell("Часы",row));
			Assert.Equal("\\",Cell("примечания",row));
		}
		// The cursor starts on today's row in column 1, e.g. day 15 gives row 14.
		Assert.Equal(new DataGridCell(now.Day-1,1),table.CurrentCell);
		Assert.Equal(Screen.PrimaryScreen.Bounds.Width,table.Width);
		// Widths follow the table width: on a 1920-pixel screen the first column is 192 and the
		// fourth is (int)(1920*0.6), 1152.
		Assert.Equal(table.Width/10,table.TableStyles[0].GridColumnStyles[0].Width);
		Assert.Equal((int)(table.Width*0.6),table.TableStyles[0].GridColumnStyles[3].Width);
	}

	[Fact]
	public void StartLoadsTheSavedMonth()
	{
		Run(new string[0],new EventHandler(saveMonthWithHours));
		Run(new string[0],new EventHandler(checkSavedHours));
	}
	void saveMonthWithHours(object sender,EventArgs e)
	{
		// Row 2 is day 3; the file is written where the second run looks for the current month.
		table.SetCell("Часы",2,"6");
		table.SaveXML(Path.Combine(dir,month+".xml"));
	}
	void checkSavedHours(object sender,EventArgs e)
	{
		Assert.Equal("6",Cell("Часы",2));
	}

	[Fact]
	public void StartLoadsTheFileGiven()
	{
		Run(new string[0],new EventHandler(saveOpenedWithNote));
		// The second run gets the saved file as its argument, so it shows that file instead of a
		// new month.
		Run(new string[]{tbl},new EventHandler(checkOpenedNote));
	}
	void saveOpenedWithNote(object sender,EventArgs e)
	{
		table.SetCell("примечания",0,"given");
		table.SaveXML(tbl);
	}
	void checkOpenedNote(object sender,EventArgs e)
	{
		Assert.Equal("given",Cell("примечания",0));
	}

	[Fact]
	public void EditHoursSavesTheMonth()
	{
		Run(new string[0],new EventHandler(editHours));
		Run(new string[0],new EventHandler(checkEditedHours));
	}
	void editHours(object sender,EventArgs e)
	{
		// The edit box starts with "8". Entering "7.5" with the cursor in column 2, the hours
		// column, stores the hours on row 3 and leaves that row's note alone.
		Assert.Equal("8",box.Text);
		Enter("7.5",3,2);
		Assert.False(box.Visible);
		Assert.Equal(new DataGridCell(3,2),table.CurrentCell);
		Assert.Equal("\\",Cell("примечания",3));
	}
	void checkEditedHours(object sender,EventArgs e)
	{
		Assert.Equal("7.5",Cell("Часы",3));
	}

	[Fact]
	public void EditNoteTakesTextOrAnotherColumn()
	{
		Run(new string[0],new EventHandler(editNotes));
		Run(new string[0],new EventHandler(checkEditedNotes));
	}
	void editNotes(object sender,EventArgs e)
	{
		// Text that is not a number goes to the note even from the hours column, and a number
		// entered from column 0 goes to the note too; checkEditedNotes finds both rows' hours
		// still "0".
		Enter("отпуск",4,2);
		Enter("5",6,0);
	}
	void checkEditedNotes(object sender,EventArgs e)
	{
		Assert.Equal(new string[]{"0","отпуск","0","5"},new string[]{Cell("Часы",4),Cell("примечания",4),Cell("Часы",6),Cell("примечания",6)});
	}

	[Fact]
	public void AboutShowsTheAuthorAndStoresNothing()
	{
		Run(new string[0],new EventHandler(about));
		// The entry shows exactly one message box and writes no month file.
		Assert.Single(boxes);
		Assert.StartsWith("ТАБЕЛЬ V.1|",(string)boxes[0]);
		Assert.False(File.Exists(Path.Combine(dir,month+".xml")));
	}
	void about(object sender,EventArgs e)
	{
		Enter("tellemex",1,2);
		Assert.Equal("\\",Cell("примечания",1));
	}

	[Fact]
	public void ViewShowsTheCurrentCell()
	{
		Run(new string[0],new EventHandler(view));
		// Row 4 is day 5; the box's caption reads the day, month and weekday, and its text is the
		// note.
		DateTime day=new DateTime(DateTime.Now.Year,DateTime.Now.Month,5);
		Assert.Equal(new object[]{"5 "+month+" "+weekdays[(int)day.DayOfWeek]+"|\\"},boxes.ToArray());
	}
	void view(object sender,EventArgs e)
	{
		table.CurrentCell=new DataGridCell(4,3);
		Click("__main_menu3");
	}

	[Fact]
	public void OpenMonthReplacesTheTable()
	{
		Run(new string[0],new EventHandler(openMonth));
	}
	void openMonth(object sender,EventArgs e)
	{
		// The extra column makes both saved files five columns wide, so the opened file can be
		// told apart from the month already shown.
		table.dataTable.Columns.Add("extra");
		table.SetCell("Часы",0,"3");
		table.SaveXML(tbl);
		table.SaveXML(Path.Combine(dir,month+".xml"));
		// The first open is cancelled: the listing must include the month file in dir, and the
		// title and the four columns stay.
		Click("__main_menu4");
		Assert.Contains(month+".xml",(string[])listed.ToArray(typeof(string)));
		Assert.Equal("Табель",program.mainForm.Text);
		Assert.Equal(4,table.TableStyles[0].GridColumnStyles.Count);
		fileToOpen=tbl;
		// Opening the .tbl file replaces the table and its styles with the file's five columns and
		// titles the form by the file name without extension. A later entry then saves under that
		// name in dir.
		Click("__main_menu4");
		Assert.Equal("opened",program.mainForm.Text);
		Assert.Equal(5,table.TableStyles[0].GridColumnStyles.Count);
		Assert.Equal("3",Cell("Часы",0));
		Enter("4",1,2);
		Assert.True(File.Exists(Path.Combine(dir,"opened.xml")));
	}

	[Fact]
	public void ExitEndsTheProgram()
	{
		Run(new string[0],new EventHandler(exit));
		// Quitting through the menu leaves the quit flag set and the control table empty.
		Assert.True(program.quitFlag);
		Assert.Empty(program.htControls);
	}
	void exit(object sender,EventArgs e)
	{
		Click("__main_menu2");
	}

	[Fact]
	public void ResizeLaysTheTableOutAgain()
	{
		Run(new string[0],new EventHandler(resize));
	}
	void resize(object sender,EventArgs e)
	{
		// Width and cursor are disturbed first so that only the resize handling can restore them;
		// DoEvents lets the form's Resize be handled before the checks.
		table.Width=100;
		table.CurrentCell=new DataGridCell(0,0);
		program.mainForm.Width-=50;
		Application.DoEvents();
		Assert.Equal(Screen.PrimaryScreen.Bounds.Width,table.Width);
		Assert.Equal(new DataGridCell(DateTime.Now.Day-1,1),table.CurrentCell);
	}

	[Fact]
	public void ErrorBoxGoesOnWithYesAndEndsWithNo()
	{
		Run(new string[0],new EventHandler(openShortMonth));
		Assert.Equal(2,boxes.Count);
		Assert.Contains("|An error occurred on sub _main_flb_resize.",(string)boxes[1]);
		Assert.True(program.quitFlag);
	}
	void openShortMonth(object sender,EventArgs e)
	{
		// A table with no rows is opened, and handling it fails in the resize sub. With Yes the
		// first error box lets the program go on; with No the second one ends it.
		table.dataTable.Clear();
		table.SaveXML(tbl);
		fileToOpen=tbl;
		answer=DialogResult.Yes;
		Click("__main_menu4");
		Assert.Single(boxes);
		Assert.False(program.quitFlag);
		answer=DialogResult.No;
		Click("__main_menu4");
	}
}
