/*
 * Connects a Subject to a TcpObserver. While subscribed, each event the subject raises is cast to
 * ResponseEvent and its response is handed to handleTCPResponse.
 */
using UnityEngine.UI;

public class Observer
{
	Subject subject;
	TcpObserver logic;

	public Observer (Subject subject ,TcpObserver ergm)
	{
		this.subject = subject;
		logic = ergm;
	}

	public void Subscribe(){
		subject.eventHandler += new System.EventHandler (DoSomething);
	}

	public void UnSubscribe(){
		// A new delegate for the same method and instance compares equal, so this removes the one
		// Subscribe added.
		subject.eventHandler -= new System.EventHandler (DoSomething);
	}

	private void DoSomething(object sender, System.EventArgs e){
		// Events raised on this handler must be ResponseEvent, or the cast throws
		// InvalidCastException.
		ResponseEvent evt = (ResponseEvent)e;
		logic.handleTCPResponse (evt.response);
	}

}
