/*
 * Holds three static strings shared across the program, each starting empty.
 */
using UnityEngine;

public class constant {
	
	public static string email = "";
	public static string name = "";
	public static string pkname = "";
}
