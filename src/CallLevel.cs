/*
 * Cycles through a fixed list of level scene names.
 */
using UnityEngine;

public class CallLevel {
	public static int lvl = 0;
	public static string[]Niveles= {"nivel1.1","nivel1.2","nivel1.3","nivel1.4","nivel1.5","nivel1.6","nivel1.7","nivel1.8"};
	

	
	public static string getlevel () { 
		// The index is incremented before it is read, so the first call returns index 1, nivel1.2.
		// After index 7 it wraps to 0.
		lvl++;
		lvl%=Niveles.Length;
		return Niveles[lvl];
	}
}
