/*
 * Static integer fields shared program-wide without creating any instance.
 */
using UnityEngine;

public class Zapis
{
	public static int zapis1a = 0;
	public static int zapis2a;
	public static int zapis3a;

}
