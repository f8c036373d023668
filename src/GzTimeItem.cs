/*
 * Holds a named start and end tick value and derives the elapsed time from them.
 */
using UnityEngine;
using System;

public class GzTimeItem {
	public string key;
	public long startTime;
	public long endTime;

	public GzTimeItem(){

	}
	public GzTimeItem(string _key){
		this.key = _key;
	}

	public long getDiffTime(){
		return endTime - startTime;
	}
	public string getDiffTimeStr(){
		System.DateTime dt = new System.DateTime (getDiffTime ());
		return dt.ToLongTimeString();
	}
	public int GetSeconds(){
		long diff = getDiffTime();
		if (diff < 0) 
		{
			return 0;
		}
		// Converts ticks to seconds and rounds up. For example, 15,000,000 ticks gives 1.5, which
		// returns 2.
		double lasttime = (diff) / 1e7;
		int lasttimeint = (int)lasttime;
		if( lasttimeint < lasttime)
			return lasttimeint + 1;
		return (int)lasttime;

	}
}
