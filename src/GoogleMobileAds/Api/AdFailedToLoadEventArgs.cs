/*
 * Event data carrying the failure text that HandleOnAdFailedToLoad logs.
 */
using UnityEngine;
using System;

namespace GoogleMobileAds.Api
{
	public class AdFailedToLoadEventArgs : EventArgs
	{
		public AdFailedToLoadEventArgs () {}
	
		public string Message{ get; set;}
	}
	
}
