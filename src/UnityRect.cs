/*
 * Integer rectangle stored as edges; width and height come from subtracting them, so right and
 * bottom must be set from left and top.
 */
using UnityEngine;

/// <summary>
/// UnityRecetクラス
/// </summary>
public class UnityRect {

	public int left;
	public int top;
	public int right;
	public int bottom;

	public UnityRect()
	{

	}

	public void Start () {
		
	}
	
	/// <summary>
	/// 幅の算出
	/// </summary>
	/// <returns></returns>
	public int width()
	{
		return right - left;
	}

	/// <summary>
	/// 高さの算出
	/// </summary>
	/// <returns></returns>
	public int height()
	{
		return bottom - top;
	}

}
