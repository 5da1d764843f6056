// Stand-in for the outside FormLib library: only its Resize event, raised when the form it was made
// with is resized.
using System;
using System.Windows.Forms;

namespace FormLib
{
	public class FormLib
	{
		public event EventHandler Resize;
		public FormLib(Form form,object program)
		{
			form.Resize+=new EventHandler(formResize);
		}
		void formResize(object sender,EventArgs e)
		{
			if(Resize!=null)
				Resize(this,e);
		}
	}
}
