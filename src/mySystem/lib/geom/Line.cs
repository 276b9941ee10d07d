/*
 * Pairs two points with a color value to describe one line segment.
 */
using System;

namespace mySystem.lib.geom
{
	/// <summary>
	/// 色付きの線分
	/// </summary>
	public class Line
	{
		public Vector2D startPos;
		public Vector2D endPos;
		public int color;

		public Line(int startX, int startY, int endX, int endY, int color)
		{
			startPos = new Vector2D(startX, startY);
			endPos = new Vector2D(endX, endY);
			this.color = color;
		}
	}
}
