/*
 * Holds a response string and hands it, wrapped in a ResponseEvent, to every handler on
 * eventHandler when NotifyObservers runs.
 */
using System;
using UnityEngine;

public class Subject 
{
    string response;
	public event EventHandler eventHandler;

    public void setResponse(string res)
    {
		response = res;
    }

	public void NotifyObservers()
	{
		// With no subscribers, nothing happens.
		if (eventHandler != null)
		{
			ResponseEvent response_event = new ResponseEvent ();
			response_event.response = response;
			eventHandler (this, response_event); // Run all the observers
		}
	}
}
