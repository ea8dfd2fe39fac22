/*
 * Groups the constant label and message strings for a Game Data Editor Playmaker set-data test
 * scene. The class has no behavior of its own.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class SetDataPlaymakerStrings {
	
	// GUI Label Strings
	public const string 	HeaderLbl 			= "GDE Playmaker Set Data Test Scene";
	public const string 	ResetAll		 	= "Reset All";
	public const string 	SingleDataLbl 		= "Single Data";
	public const string 	ListDataLbl 		= "List Data";
	public const string 	SetLbl				= "Set";

	public const string 	StayTunedMsg 		= "GDE Playmaker Arrays are not supported yet. Stay Tuned!";
	
}
