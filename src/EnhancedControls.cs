using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Dbasic.EnhancedControls
{
	public class CEnhancedForm : Form
	{
		b4p b;
		public string name;
		public Graphics graphics;
		public CEnhancedForm(b4p b)
		{
			this.b=b;
			StartPosition=FormStartPosition.Manual;
			Bounds=Screen.PrimaryScreen.Bounds;
			BackgroundImage=new Bitmap(Width,Height);
			graphics=Graphics.FromImage(BackgroundImage);
		}
		public void AddEvents()
		{
			b.CEnhancedObject.AddEvents(this,name);
		}
		public void show()
		{
			if(b.mainForm==null)
			{
				b.mainForm=this;
				b.shownForm=this;
			}
			Show();
		}
		protected override void OnClosed(EventArgs e)
		{
			base.OnClosed(e);
			if(this==b.mainForm)
				b.CloseProgram();
		}
	}
	public class CEnhancedTextBox : TextBox
	{
		b4p b;
		public string name;
		public CEnhancedTextBox(b4p b)
		{
			this.b=b;
		}
		public bool multiline
		{
			get{return Multiline;}
			set{Multiline=value;}
		}
		public void AddEvents()
		{
			b.CEnhancedObject.AddEvents(this,name);
		}
	}
	public class CEnhancedMenu : MenuItem
	{
		b4p b;
		public string name;
		public CEnhancedMenu(b4p b)
		{
			this.b=b;
		}
		public void AddToObject(string formName)
		{
			Form form=(Form)b.htControls[formName];
			if(form.Menu==null)
				form.Menu=new MainMenu();
			form.Menu.MenuItems.Add(this);
		}
		public void AddEvents()
		{
			b.CEnhancedObject.AddEvents(this,name);
		}
	}
	public class CEnhancedTable : DataGrid
	{
		b4p b;
		public string name;
		public DataTable dataTable;
		public CEnhancedTable(b4p b,string name)
		{
			this.b=b;
			// The program edits cells only through its edit box, which also saves the month.
			ReadOnly=true;
			TableStyles.Add(new DataGridTableStyle());
			Bind(new DataTable(name));
		}
		/// <summary>
		/// Mono's grid moves to its last row when asked for one past it; the device's grid refuses.
		/// </summary>
		public new DataGridCell CurrentCell
		{
			get{return base.CurrentCell;}
			set
			{
				if(value.RowNumber>=dataTable.Rows.Count)
					throw new ArgumentOutOfRangeException("RowNumber");
				base.CurrentCell=value;
			}
		}
		public Color propColor
		{
			get{return BackColor;}
			set{BackColor=value;}
		}
		void Bind(DataTable table)
		{
			dataTable=table;
			TableStyles[0].GridColumnStyles.Clear();
			TableStyles[0].MappingName=table.TableName;
			foreach(DataColumn column in table.Columns)
				AddStyle(column.ColumnName,PreferredColumnWidth);
			DataSource=table;
		}
		void AddStyle(string colName,int width)
		{
			DataGridTextBoxColumn style=new DataGridTextBoxColumn();
			style.MappingName=colName;
			style.HeaderText=colName;
			style.Width=width;
			TableStyles[0].GridColumnStyles.Add(style);
		}
		public void AddCol(Type type,string colName,int width,bool unique)
		{
			dataTable.Columns.Add(colName,type).Unique=unique;
			AddStyle(colName,width);
		}
		/// <summary>
		/// Mono's grid fails inside on a row added while it is shown, and then takes no CurrentCell, so
		/// the row is added unbound.
		/// </summary>
		public void AddRow(object[] values)
		{
			DataSource=null;
			dataTable.Rows.Add(values);
			DataSource=dataTable;
		}
		public string GetCell(string colName,int row,bool asText)
		{
			return Convert.ToString(dataTable.Rows[row][colName],b4p.cul);
		}
		public void SetCell(string colName,int row,string text)
		{
			dataTable.Rows[row][colName]=text;
		}
		public void SaveXML(string path)
		{
			dataTable.WriteXml(path,XmlWriteMode.WriteSchema);
		}
		/// <summary>
		/// Mono reads no values into a table that already has other columns, so the file's own table
		/// takes this one's place.
		/// </summary>
		public void LoadXML(string path)
		{
			DataTable table=new DataTable();
			table.ReadXml(path);
			Bind(table);
		}
		public void AddEvents()
		{
			CurrentCellChanged+=new EventHandler(selectionChanged);
		}
		void selectionChanged(object sender,EventArgs e)
		{
			((b4p.del2)b.htSubs[name+"_selectionchanged"])(TableStyles[0].GridColumnStyles[CurrentCell.ColumnNumber].MappingName,CurrentCell.RowNumber.ToString(b4p.cul));
		}
	}
}
