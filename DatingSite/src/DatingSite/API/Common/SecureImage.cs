/*
 * Produces a four-digit numeric code and renders a given code as a distorted 150x50 PNG.
 * GenerateRandomCode draws each digit from a cryptographic random source, while GetSecureImage
 * passes the text to GenerateSecureImage and encodes the bitmap it returns. Drawing layers a
 * confetti hatch background, the text path warped through four random corners, and many tiny
 * ellipses painted with the text's brush. The class keeps no state, and its failures surface as
 * SecureImageException.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Drawing.Drawing2D;
using System.Security.Cryptography;
using DatingSite.API.Common;
using DatingSite.API.Common.Exceptions;

namespace DatingSite.API.Common
{
	/// <summary>
	/// Used to generate secure image	
	/// </summary>
	public class SecureImage
	{
		public const int IMAGE_HEIGHT = 50;
		public const int IMAGE_WIDTH = 150;
		public const string IMAGE_FONT = "Arial";
		public const int CODE_LENGTH = 4;	

		/// <summary>
		/// Get the PNG image bytes for a code generated previously
		/// </summary>
		/// <param name="aText"></param>
		/// <returns></returns>
		public static byte[] GetSecureImage(string aText)
		{
			Bitmap bmMyBitMap = null;

			try
			{
				bmMyBitMap = GenerateSecureImage(aText);
				MemoryStream ms = new MemoryStream();
				// The bitmap is disposed once its PNG bytes are in the stream; only the bytes
				// leave this method.
				using (bmMyBitMap)
				{
					bmMyBitMap.Save(ms, ImageFormat.Png);
				}
				byte[] buffer = ms.ToArray();
				return buffer;
			}
			catch(Exception ex)
			{
				// A SecureImageException from GenerateSecureImage is wrapped once more here, so
				// its first cause sits two InnerException levels down.
				throw new SecureImageException(ex.Message, ex);
			}
			finally
			{
				if ((bmMyBitMap != null))
					bmMyBitMap.Dispose();
			}
		}

		/// <summary>
		/// Generate secure image
		/// </summary>
		/// <param name="aCode"></param>
		/// <returns></returns>
		private static Bitmap GenerateSecureImage(string aCode)
		{
			Bitmap bmImg = null;
			Graphics grGraphics = null;
			HatchBrush brushHatchBrush = null;
			Font fntImageFont = null;
			Rectangle rcBounds;
			SizeF sizeTextExtent;
			float fFontSize;
			StringFormat stringFormat = null;
			GraphicsPath pathPath = null;
			float distortion;
			Random rndRand;
			PointF[] ptfPoint;
			int maxDim;
			int numCircles;			
			int nCurrent;				
			int x;
			int y;
			int diamater;
			int diamater_y;
			int diamater_max;

			try
			{
				bmImg = new Bitmap(IMAGE_WIDTH, IMAGE_HEIGHT, PixelFormat.Format32bppArgb);
				grGraphics = Graphics.FromImage(bmImg);
				grGraphics.SmoothingMode = SmoothingMode.AntiAlias;

				// fill rectangle with hatch 
				rcBounds = new Rectangle(0, 0, IMAGE_WIDTH, IMAGE_HEIGHT);
				brushHatchBrush = new HatchBrush(HatchStyle.SmallConfetti, Color.LightGray, Color.White);
				grGraphics.FillRectangle(brushHatchBrush, rcBounds);

				// get the optimal font size to use
				fFontSize = rcBounds.Height + 1;		//add one so our do/while loop starts with same height as bounding rect
				// Starts at 50 points and shrinks one point per pass until the measured width is
				// at most 150. If a code never fits, the size reaches 0, the Font constructor
				// throws and the catch rethrows. Each replaced font is disposed first.
				do 
				{
					fFontSize -= 1;	//shrink one each pass
					if (fntImageFont != null)
						fntImageFont.Dispose();
					fntImageFont = new Font(IMAGE_FONT, fFontSize, FontStyle.Bold);
					sizeTextExtent = grGraphics.MeasureString(aCode, fntImageFont);
				}
				while (sizeTextExtent.Width > rcBounds.Width);

				// draw the text into the path
				stringFormat = new StringFormat();
				stringFormat.Alignment = StringAlignment.Center;
				stringFormat.LineAlignment = StringAlignment.Center;
				pathPath = new GraphicsPath();
				pathPath.AddString(aCode, fntImageFont.FontFamily, (int) fntImageFont.Style, fntImageFont.Size, rcBounds, stringFormat);

				// warp the path to distort it
				distortion = 3;
				rndRand = new Random();
				// Corners are given in Warp order: top-left, top-right, bottom-left, bottom-right.
				// Each is pulled inward by a random amount up to a third of the side, which is 0
				// to about 49.7 pixels across and 0 to about 16.3 down.
				ptfPoint = new PointF[] {
					new PointF((float)rndRand.Next(rcBounds.Width) / distortion, (float)rndRand.Next(rcBounds.Height) / distortion), 
					new PointF(rcBounds.Width - (float)rndRand.Next(rcBounds.Width) / distortion, (float)rndRand.Next(rcBounds.Height) / distortion), 
					new PointF((float)rndRand.Next(rcBounds.Width) / distortion, rcBounds.Height - (float)rndRand.Next(rcBounds.Height) / distortion), 
					new PointF(rcBounds.Width - (float)rndRand.Next(rcBounds.Width) / distortion, rcBounds.Height - (float)rndRand.Next(rcBounds.Height) / distortion)
				};

				pathPath.Warp(ptfPoint, rcBounds);

				// fill it
				brushHatchBrush.Dispose();
				// The background brush is disposed before being replaced, because the finally
				// block only disposes whichever brush the variable holds last.
				brushHatchBrush = new HatchBrush(HatchStyle.LargeConfetti, Color.LightGray, Color.DarkGray);
				grGraphics.FillPath(brushHatchBrush, pathPath);

				// create some random circles in the background
				maxDim = Math.Max(rcBounds.Width, rcBounds.Height);
				// This gives 750 ellipses for a 150x50 image. The larger dimension, 150, divided
				// by 40 is 3, so each diameter drawn by Next(3) is 0, 1 or 2 pixels.
				numCircles = rcBounds.Width * rcBounds.Height / 10;	

				for (nCurrent = 0; nCurrent < numCircles; nCurrent++)
				{
					x = rndRand.Next(rcBounds.Width);
					y = rndRand.Next(rcBounds.Height);
					diamater_max = maxDim / 40;
					diamater = rndRand.Next(diamater_max);
					diamater_y = rndRand.Next(diamater_max);
					grGraphics.FillEllipse(brushHatchBrush, x, y, diamater, diamater_y);
				}
				
				// The caller owns the returned bitmap; the finally block disposes only the drawing
				// helpers, and the catch disposes the bitmap itself on failure.
				return (bmImg);
			}

			catch(Exception ex)
			{
				if ((bmImg != null))
					bmImg.Dispose();

				throw new SecureImageException(ex.Message, ex);
			}

			finally
			{
				if (fntImageFont != null)
					fntImageFont.Dispose();

				if (brushHatchBrush != null)
					brushHatchBrush.Dispose();

				if (pathPath != null)
					pathPath.Dispose();

				if (stringFormat != null)
					stringFormat.Dispose();

				if (grGraphics != null)
					grGraphics.Dispose();
			}            
		}

		/// <summary>
		/// Get random code with 4 digits ranged from 0 to 9
		/// </summary>
		/// <returns></returns>
		public static string GenerateRandomCode()
		{
			try
			{
				RandomNumberGenerator myRandom = RandomNumberGenerator.Create();
				byte[] randomByte = new byte[1];
				System.Text.StringBuilder sb = new System.Text.StringBuilder();

				for (int i = 1; i <= CODE_LENGTH; i++)
				{
					// Bytes 250 to 255 are rejected so the 250 accepted values spread evenly over
					// the ten digits, 25 each; byte 137 gives "7". Leading zeros stay, as the
					// result is text.
					do
					{
						myRandom.GetBytes(randomByte);
					}
					while (randomByte[0] >= 250);
					sb.Append((randomByte[0] % 10).ToString());
				}

				return sb.ToString();

			}

			catch (Exception ex)
			{
				throw new SecureImageException(ex.Message, ex);
			}
		}
	}
}
