// Stand-in for the framework's offscreen image: its render method draws into it in the frames after it was shown.
using System;
using System.Collections.Generic;
using bririlin.unity.ui;

public class Offscreen
{
	public delegate bool RenderMethod(Graphics g, Offscreen offscreen);

	public delegate void LayoutMethod(out int width, out int height, out Image.Format format, out Image.Filter filter);

	private static readonly List<Offscreen> all_ = new List<Offscreen>();

	public Image Image;

	private readonly RenderMethod render_;
	private readonly Func<Offscreen, bool> dirty_;
	private readonly LayoutMethod layout_;
	private bool shown_;
	private int clearColor_;

	private Offscreen(RenderMethod render, Func<Offscreen, bool> dirty, LayoutMethod layout)
	{
		render_ = render;
		dirty_ = dirty;
		layout_ = layout;
		Relayout();
	}

	/// <summary>
	/// render draws the image; dirty (null = always) tells whether it must be drawn again;
	/// layout gives its size. options: none exist here (0).
	/// </summary>
	public static Offscreen CreateOffscreen(RenderMethod render, Func<Offscreen, bool> dirty, LayoutMethod layout, int options)
	{
		Offscreen o = new Offscreen(render, dirty, layout);
		lock (all_)
		{
			all_.Add(o);
		}
		return o;
	}

	/// <summary>
	/// Fills the image with color (nothing to fill here: the colour is kept).
	/// </summary>
	public void Clear(int color)
	{
		clearColor_ = color;
	}

	private void Relayout()
	{
		int w, h;
		Image.Format format;
		Image.Filter filter;
		layout_(out w, out h, out format, out filter);
		if (Image == null || Image.GetWidth() != w || Image.GetHeight() != h)
		{
			Image = new Image("offscreen", w, h);
		}
	}

	/// <summary>
	/// A frame drew image: if it is an offscreen's, that offscreen is rendered next frame.
	/// </summary>
	internal static void MarkShown(Image image)
	{
		lock (all_)
		{
			foreach (Offscreen o in all_)
			{
				if (o.Image == image)
				{
					o.shown_ = true;
				}
			}
		}
	}

	/// <summary>
	/// Renders the offscreens shown in the last frame, adding their drawing to frame's trace.
	/// </summary>
	internal static void RenderAll(Graphics frame)
	{
		List<Offscreen> list;
		lock (all_)
		{
			list = new List<Offscreen>(all_);
		}
		foreach (Offscreen o in list)
		{
			if (!o.shown_)
			{
				continue;
			}
			o.shown_ = false;
			if (o.dirty_ != null && !o.dirty_(o))
			{
				continue;
			}
			o.Relayout();
			o.render_(new Graphics(frame), o);
		}
	}
}
