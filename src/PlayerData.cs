/*
 * Holds a single nested record of a position and a name.
 */
using UnityEngine ;

public class UserData {
public struct DemoData {
	public float 	x ;
	public float 	y ;
	public float 	z ;
	public string 	name ;
}
	public DemoData _iUser ;
}
