// Replacement for the ProgressBar library's bar: a Windows Forms progress bar placed on the parent
// at the given bounds (Maximum, Value and Refresh are the Windows Forms ones).
namespace ProgressBar {
using System.Windows.Forms;

public class ProgressBar:System.Windows.Forms.ProgressBar {
	public ProgressBar(Control parent,int left,int top,int width,int height){
		SetBounds(left,top,width,height);
		parent.Controls.Add(this);
	}
}
}
