/*
 * Reports the screen's horizontal and vertical DPI, each read from a new Graphics object made for
 * the whole screen.
 */
using System;
using System.Drawing;

namespace ExtraLibrary.OS
{
	public static class OS
	{
		// 시스템 화면의 가로 DPI
		public static double SystemDpiX
		{
			get
			{
				// A zero window handle targets the screen, and the using block disposes the
				// Graphics, so every property read creates a new one.
				using (Graphics graphics = Graphics.FromHwnd(IntPtr.Zero))
				{
					return graphics.DpiX;
				}
			}
		}

		// 시스템 화면의 세로 DPI
		public static double SystemDpiY
		{
			get
			{
				using (Graphics graphics = Graphics.FromHwnd(IntPtr.Zero))
				{
					return graphics.DpiY;
				}
			}
		}
	}
}
