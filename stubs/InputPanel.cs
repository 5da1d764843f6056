// Stand-in for the device's soft keyboard (Microsoft.WindowsCE.Forms.InputPanel), which a desktop
// does not have: Enabled is only kept.
namespace Microsoft.WindowsCE.Forms
{
	public class InputPanel
	{
		public bool Enabled;
	}
}
