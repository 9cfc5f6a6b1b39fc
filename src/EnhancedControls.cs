// The controls that b4p.cs builds its forms from. Their events reach the subs by name through
// b4p.htSubs: AddEvents binds an event to the sub named after the control's name and the event.
namespace Dbasic.EnhancedControls {
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

public class CEnhancedObject{
	b4p b4p;
	// From each object to the name it is registered under.
	public Hashtable htObjectNames=new Hashtable();
	public CEnhancedObject(b4p b4p){this.b4p=b4p;}
	public object GetControlStringOrRef(string module,string name){return b4p.htControls[("__"+module+"_"+name).ToLower(b4p.cul)];}
	public void AddRunTimeEvent(object o,string name,string eventName,string subName){Bind(b4p,o,eventName,subName);}

	// Binds the object's event to the sub registered under subName; where htSubs has no such sub,
	// nothing is called.
	internal static void Bind(b4p b4p,object o,string eventName,string subName){
		switch(eventName.ToLower(b4p.cul)){
			case "click":((Control)o).Click+=delegate{Run(b4p,subName);};break;
			case "tick":((Timer)o).Tick+=delegate{Run(b4p,subName);};break;
			case "close":((Form)o).FormClosing+=delegate{Run(b4p,subName);};break;
			case "selectionchanged":
				ListBox lb=(ListBox)o;
				// The sub gets the index and the item's text; a change to no selection calls nothing.
				lb.SelectedIndexChanged+=delegate{if(lb.SelectedIndex>=0){Run(b4p,subName,lb.SelectedIndex.ToString(b4p.cul),lb.Items[lb.SelectedIndex].ToString());}};
				break;
		}
	}
	static void Run(b4p b4p,string subName,params object[] args){
		Delegate sub=(Delegate)b4p.htSubs[subName];
		if(sub!=null){sub.DynamicInvoke(args);}
	}
}

public class CEnhancedForm:Form,IEnhancedControl{
	b4p b4p;
	public string name;
	// Draws on the form's background.
	public Graphics graphics;
	public CEnhancedForm(b4p b4p){
		this.b4p=b4p;
		// The form fills the screen as on the device, less its title and menu bars.
		StartPosition=FormStartPosition.Manual;
		ClientSize=new Size(Screen.PrimaryScreen.Bounds.Width,Screen.PrimaryScreen.Bounds.Height-52);
		BackgroundImage=new Bitmap(ClientSize.Width,ClientSize.Height);
		graphics=Graphics.FromImage(BackgroundImage);
	}
	public void AddEvents(){AddRunTimeEvent("Close",name+"_close");}
	public void AddRunTimeEvent(string eventName,string subName){CEnhancedObject.Bind(b4p,this,eventName,subName);}
	// The first form shown is the main form, which Application.Run runs.
	public void show(){
		if(b4p.mainForm==null){b4p.mainForm=this;}
		b4p.shownForm=this;
		Show();
		BringToFront();
	}
	public void close(){Close();}
	// Closing the main form ends the program; another form is only hidden, so show() brings it back.
	protected override void OnFormClosing(FormClosingEventArgs e){
		base.OnFormClosing(e);
		if(this!=b4p.mainForm && !b4p.quitFlag){e.Cancel=true;Hide();}
	}
	protected override void OnFormClosed(FormClosedEventArgs e){
		base.OnFormClosed(e);
		if(this==b4p.mainForm){b4p.CloseProgram();}
	}
}

public class CEnhancedButton:Button,IEnhancedControl{
	b4p b4p;
	public string name;
	public CEnhancedButton(b4p b4p){this.b4p=b4p;}
	// The name the button is registered under in htControls.
	public string propName{get{return name;}}
	public void AddEvents(){AddRunTimeEvent("Click",name+"_click");}
	public void AddRunTimeEvent(string eventName,string subName){CEnhancedObject.Bind(b4p,this,eventName,subName);}
}

public class CEnhancedLabel:Label{
	public string name;
	public CEnhancedLabel(b4p b4p){}
	public string propName{get{return name;}}
	public bool Transparent{set{if(value){BackColor=Color.Transparent;}}}
}

public class CEnhancedListBox:ListBox,IEnhancedControl{
	b4p b4p;
	public string name;
	public CEnhancedListBox(b4p b4p){this.b4p=b4p;}
	public void AddEvents(){AddRunTimeEvent("SelectionChanged",name+"_selectionchanged");}
	public void AddRunTimeEvent(string eventName,string subName){CEnhancedObject.Bind(b4p,this,eventName,subName);}
}

public class CEnhancedTimer:Timer,IEnhancedControl{
	b4p b4p;
	public string name;
	public CEnhancedTimer(b4p b4p){this.b4p=b4p;}
	public void AddEvents(){AddRunTimeEvent("Tick",name+"_tick");}
	public void AddRunTimeEvent(string eventName,string subName){CEnhancedObject.Bind(b4p,this,eventName,subName);}
}
}
