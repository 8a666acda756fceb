using System;
using System.Drawing;
using System.Collections;

namespace ResNET
{
	public class FontClass
	{
		public FontClass()
		{
		}

		/// <summary>
		/// Returns a list of all lines of the control text 
		/// </summary>
		/// <param name="arrTextLines">Arraylist to return lines</param>
		/// <param name="gr">Graphics object</param>
		/// <param name="font">font to measure string</param>
		/// <param name="strMeasureText">text to measure</param>
		/// <param name="rect">Clientrectangle size</param>
		private bool GetTextLines(
			ArrayList arrTextLines, 
			System.Drawing.Graphics gr, 
			System.Drawing.Font font, 
			string strMeasureText, 
			Rectangle rect,
			string szControlType)
		{
			ArrayList arrWords = new ArrayList();
			ArrayList arrWordWidth = new ArrayList();

			GetWords(strMeasureText, arrWords);
			SizeF fontSize;
			int i;

			for (i = 0; i < arrWords.Count; i++)
			{
				// get word length
				fontSize = CalcTextSize(font, gr, (string)arrWords[i]);
				arrWordWidth.Add((int)fontSize.Width);
			}

			// The available width is cut by 7 after the caller has already taken off a per-type
			// margin.
			rect.Width = rect.Width - 7;

			string strTemp = "";
			int iLine = 0;
			int iTempWidth = 0;
			int iTempHeight = 0;
			int iTempMaxWidth = 0;
			int iAddSpace = 0;
			Size sizeSpace = gr.MeasureString(" ", font).ToSize();

			for (i = 0; i < arrWords.Count; i++)
			{
				// A word joins the current line only if it fits with its space. iAddSpace is reset
				// when a line wraps, so the first word on a new line pays no space.
				if (iTempWidth + (int)arrWordWidth[i] + iAddSpace <= rect.Width)
				{
					// this works
					if (iTempWidth == 0)
					{
						// first
						strTemp = strTemp + (string)arrWords[i];
					}
					else
					{
						strTemp = strTemp + " " + (string)arrWords[i];
						iTempWidth = iTempWidth + sizeSpace.Width;
						iAddSpace = sizeSpace.Width;
					}

					iTempWidth = iTempWidth + (int)arrWordWidth[i];
				}
				else
				{
					iAddSpace = 0;
					// A word wider than the whole line is broken into pieces that each fit.
					if ((int)arrWordWidth[i] > rect.Width)
					{
						// if width of one word is greater then width of the control, manually wrap
						// to get the width of the control if fully used.
						ArrayList arrTempWordWidth = new ArrayList();
						ArrayList arrTempWord = new ArrayList();

						string strWord = (string)arrWords[i];
						
						// wrapp the text
						iLine = WrappString(gr, font, strMeasureText, ref strWord, rect, arrTempWord);

						for (int j = 0; j < arrTempWord.Count; j++)
						{
							// get word length
							fontSize = CalcTextSize(font, gr, (string)arrTempWord[j]);
							arrTempWordWidth.Add((int)fontSize.Width);
						}

						iTempHeight = iTempHeight + iLine;
						int iMaxWidth = 0;

						for (int j = 0; j < arrTempWordWidth.Count; j++)
						{
							if (iMaxWidth < (int)arrTempWordWidth[j])
							{
								// get max line width
								iMaxWidth = (int)arrTempWordWidth[j];
							}
						}
					
						if (iTempMaxWidth < iMaxWidth)
						{
							// get max text width 
							iTempMaxWidth = iMaxWidth;
						}

						// The next line continues from the width of the last piece of the split
						// word.
						iTempWidth = (int)arrTempWordWidth[arrTempWordWidth.Count-1];

						if (strTemp != "")
						{
							// wrap text
							strTemp = strTemp + "\n" + strWord;
						}
						else
						{
							//must be the first word
							strTemp = strTemp + strWord;
						}
					}
					else
					{
						// wrap text
						strTemp = strTemp + "\n" + (string)arrWords[i];
						
						// Before starting a new line, the finished line's width is kept if it is
						// the widest so far.
						if (iTempMaxWidth < iTempWidth)
						{
							// get max width
							iTempMaxWidth = iTempWidth;
						}
						iTempWidth = (int)arrWordWidth[i];
						
						iTempHeight ++;
					}
				}
			

				if (iTempMaxWidth < iTempWidth)
				{
					// get width of all words
					iTempMaxWidth = iTempWidth;
				}
			}
		
			// split multiple lines
			string[] strTempLines = strTemp.Split('\n');

			foreach(string strLine in strTempLines)
			{
				arrTextLines.Add(strLine);
			}

			return true;
		}

		/// <summary>
		/// Calculates the distance between the font base line to the top of the font  
		/// </summary>
		/// <param name="font">font to calculate</param>
		/// <param name="graphics">Graphic to calculate with</param>
		public static float CalcAscent(Font font, Graphics graphics)
		{
			// Points are turned into pixels: a 9 pt font at 96 dpi gives 9/72*96 = 12 px em
			// height. This is then scaled by the metric over the em height.
			float fEmPixels = font.Size / 72.0f * graphics.DpiY;
			return fEmPixels * font.FontFamily.GetCellAscent(font.Style)/ font.FontFamily.GetEmHeight(font.Style);
		}

		/// <summary>
		/// Calculates the distance between the font base line to the bottom of the font  
		/// </summary>
		/// <param name="font">font to calculate</param>
		/// <param name="graphics">Graphic to calculate with</param>
		public static float CalcDescent(Font font, Graphics graphics)
		{
			float fEmPixels = font.Size / 72.0f * graphics.DpiY;
			return fEmPixels * font.FontFamily.GetCellDescent(font.Style) / font.FontFamily.GetEmHeight(font.Style);
		}

		/// <summary>
		/// Calculates the cell height of default font spacing.
		/// </summary>
		/// <param name="font">font to calculate with</param>
		/// <param name="graphics">Graphic to calculate with</param>
		public static float CalcLineSpacing(Font font, Graphics graphics)
		{
			float fEmPixels = font.Size / 72.0f * graphics.DpiY;
			return fEmPixels * font.FontFamily.GetLineSpacing(font.Style) / font.FontFamily.GetEmHeight(font.Style);
		}

		/// <summary>
		/// calculates the size of the text with the specified font, graphic object and clientrectangle.
		/// </summary>
		/// <param name="font">font to measure</param>
		/// <param name="graphics">grapics object to draw font in</param>
		/// <param name="strText">Text to measure</param>
		/// <param name="cClientRectangle">a framing rectangle </param>
		public SizeF CalcTextSize(Font font, Graphics graphics, string strText, Rectangle cClientRectangle, string szControlType)
		{
			SizeF sizeTemp = new SizeF(0,0);
			ArrayList arrTextLines = new ArrayList();

			try	
			{
				/* measure string */
				sizeTemp = CalcTextSize (font, graphics, strText);

				/* adjust size with control spacing */
				Rectangle rectangleTemp = cClientRectangle;
				Size sizeRectangle = cClientRectangle.Size;

				// adjust size of control with controlspacing
				if (szControlType == "System.Windows.Forms.Button")
				{
					sizeRectangle.Width -= 7;
				}
				else if (szControlType == "System.Windows.Forms.TextBox")
				{
					sizeRectangle.Width -= 7;
				}
				else if (szControlType == "System.Windows.Forms.GroupBox")
				{
					sizeRectangle.Width -= 16;
				}	
				else if (szControlType == "System.Windows.Forms.CheckBox")
				{
					sizeRectangle.Width -= 18;
				}
				else if (szControlType == "System.Windows.Forms.RadioButton")
				{
					sizeRectangle.Width -= 18;
				}

				rectangleTemp.Size = new Size (sizeRectangle.Width, sizeRectangle.Height);

				if (GetTextLines (arrTextLines, graphics, font, strText, rectangleTemp, szControlType))
				{	

					// if text is on more then one line
					if (arrTextLines.Count > 1)
					{
						bool bAscent = false;
						bool bDescent = false;
						bool bFirstDescent = false;

						SizeF sizeTempBound = graphics.MeasureString (strText, font, cClientRectangle.Width);

						// check first line
						MeasureDisplayStringAscentDescent (graphics, (string)arrTextLines[0], font, ref bAscent, ref bFirstDescent);

						// check last line
						MeasureDisplayStringAscentDescent (graphics, (string)arrTextLines[arrTextLines.Count-1], font, ref bFirstDescent, ref bDescent);
						sizeTemp.Height = sizeTempBound.Height;
						sizeTemp.Width = sizeTempBound.Width;

						if (!bAscent || !bDescent)
						{
							float fDescent = CalcDescent(font, graphics);

							// if top or bottom not used, shrink
							if (!bAscent)
							{
								sizeTemp.Height = sizeTemp.Height - fDescent;
							} 

							// if top or bottom not used, shrink
							if (!bDescent)
							{	
								sizeTemp.Height = sizeTemp.Height - fDescent; 
							}
						}
					}
				}
			}
			catch(Exception)
			{

			}

			return sizeTemp;
		}


		/// <summary>
		/// Measures if the textheight is wider then the text surface, only for textheight,
		/// but not for width.
		/// Returns the textasc, textdecs values to adjust the y axis display if needed
		/// </summary>
		/// <param name="graphics">Graphics object</param>
		/// <param name="text">text to measure</param>
		/// <param name="font">font to use in measure</param>
		/// <param name="bAscent">true: if font uses extra space at the top </param>
		/// <param name="bDescent">true: if font uses extra space at the bottom </param>
		public void MeasureDisplayStringAscentDescent(Graphics graphics, string text,  System.Drawing.Font font, ref bool bAscent, ref bool bDescent)
		{
			var sizeNeeded = graphics.MeasureString(text, font);

			Size size = sizeNeeded.ToSize();

			// An empty string measures to zero width or height, and a Bitmap cannot be created
			// that size, so it has no ink to look for.
			if (size.Width == 0 || size.Height == 0)
				return;

			Bitmap bmp = new Bitmap(size.Width,size.Height, graphics);

			Graphics gr = System.Drawing.Graphics.FromImage(bmp);

			int nWidth = size.Width;
			int nHeight = size.Height;

			if (gr != null)
			{
				gr.Clear(Color.White);

				int nDescent = System.Convert.ToInt32(CalcDescent(font, graphics));
				int nAscent = (int)CalcAscent(font, graphics);

				gr.DrawString(text, font, Brushes.Black, 0, 0);	

				// Rows above size minus ascent, or below size minus descent, count as outside the
				// glyph band. Any pixel there that is not pure white sets the matching flag.
				nAscent = (size.Height) - nAscent;
				nDescent = size.Height - nDescent;

				// Walking lines
				for (int nLine = 0; nLine < nHeight; nLine++)
				{
					if (nLine < nAscent || nLine > nDescent)
					{
						// Walking horizontaly
						for (int nPixel = 0; nPixel < nWidth; nPixel++)
						{
							if (bmp.GetPixel(nPixel, nLine).R != 255)
							{
								if (nLine < nAscent)
								{
									bAscent = true;
									break;
								}
								else if (nLine > nDescent)
								{
									bDescent = true;
									break;
								}
							}
						}

						// The scan stops early only once both flags are set.
						if (bDescent)
						{	
							if (bAscent)
							{
								break;
							}
						}
					}
				}	
			}		
			gr.Dispose();
			bmp.Dispose();
		} 

		/// <summary>
		/// calculates the size of the text
		/// </summary>
		/// <param name="font">font to use for measure</param>
		/// <param name="graphics">Graphics object to measure in</param>
		/// <param name="strText">String to measure</param>
		public SizeF CalcTextSize(Font font, Graphics graphics, string strText)
		{		
			bool bAscent = false;
			bool bDescent = false;

			var sizeNeeded = graphics.MeasureString(strText, font);

			// The height starts at the font's line height, and one descent is taken off for each
			// band (top or bottom) that has no ink.
			sizeNeeded.Height = font.Height;

			MeasureDisplayStringAscentDescent(graphics, strText, font, ref bAscent, ref bDescent);

			if (!bAscent || !bDescent)
			{
				float fDescent = CalcDescent(font, graphics);

				// if top or bottom not used, shrink
				if (!bAscent)
				{
					sizeNeeded.Height = sizeNeeded.Height - fDescent;
				} 

				// if top or bottom not used, shrink
				if (!bDescent)
				{	
					sizeNeeded.Height = sizeNeeded.Height - fDescent; 
				}
			}

			return sizeNeeded;
		}
		/// <summary>
		/// Calculates the stringWidht
		/// </summary>
		/// <param name="graphics">graphics to measure text</param>
		/// <param name="text">String to measure</param>
		/// <param name="font">Font for text</param>
		public static int MeasureDisplayStringWidth(System.Drawing.Graphics graphics, string text, System.Drawing.Font font)
		{
			System.Drawing.StringFormat format = new System.Drawing.StringFormat();
			// A 1000 by 1000 layout box limits how wide a single string can measure.
			System.Drawing.RectangleF rect = new System.Drawing.RectangleF(0, 0, 1000, 1000);
			System.Drawing.CharacterRange[] ranges = new System.Drawing.CharacterRange[] {new System.Drawing.CharacterRange(0, text.Length)};

			format.SetMeasurableCharacterRanges(ranges);
			System.Drawing.Region[] regions = graphics.MeasureCharacterRanges(text, font, rect, format);
			rect = regions[0].GetBounds(graphics);

			// One pixel is added past the right edge of the measured range, and the result is
			// rounded down.
			return (int)(rect.Right + 1.0f);
		}

		private void GetWords(string strPhrase, ArrayList arrWords)
		{
			// Splitting on single spaces means that double spaces produce empty words.
			string [] arrs = strPhrase.Split(' ');

			foreach(string strTemp in arrs)
			{
				arrWords.Add(strTemp);
			}
		}

		private int WrappString(
			Graphics gr, 
			Font font, 
			string strMeasureText, 
			ref string strTemp, 
			Rectangle rect, 
			ArrayList arrTemp)
		{
			int iTempIndexLine = 0;

			SizeF sizeTemp = new SizeF (0,0);
			
			bool bSize = false;
			int nStartpos = strTemp.Length-1;
			int nMidpos = 0;

			string strMidText = strTemp;
			strTemp = "";
			string strLetter = "";

			do 
			{
				// Substring's second argument is a length. The loop keeps shrinking it by one
				// until the piece fits, then moves past it and starts again with the remaining
				// text.
				strLetter = strMidText.Substring(nMidpos, nStartpos);							
				sizeTemp = CalcTextSize(font, gr, strLetter);

				// A single character that is still too wide takes a line of its own.
				if (sizeTemp.Width <= rect.Width || nStartpos == 1)
				{
					nMidpos += strLetter.Length;
					nStartpos = strMidText.Length - nMidpos;

					if (nStartpos != 0)
					{
						strTemp = strTemp + strLetter + "\n"; // add return every filled line
					}
					else 
					{
						strTemp = strTemp + strLetter; 
					}

					arrTemp.Add(strLetter);
					iTempIndexLine ++;
				}
				else 
				{
					nStartpos --;
				}

			}while (nStartpos != 0 && bSize == false);

			return iTempIndexLine;
		}
	}
}
