// Stand-in for the device library's Hardware class: the on-screen keyboard and the sleep timer of a
// pocket device. A desktop has neither, so these only let app_start and timer1_tick run.
namespace System {

public class Hardware {
	public bool SIPEnabled{get;set;}
	public void KeepAlive(){}
}
}
