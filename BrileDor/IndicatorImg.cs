/*
 * Turns one dashboard indicator's settings and current value into a framed JPEG image, and for the
 * bar and pie chart kinds also an HTML image map. LoadIniProperties reads key=value lines into the
 * private fields, and for the two group kinds it splits the semicolon lists into parallel
 * per-member lists. The Set* methods attach shared lookup maps of names, descriptions,
 * click-through links and values, all keyed by indicator ID. SetValue and the lazy getters trigger
 * RenderImg, which picks one drawing routine by the numeric type; each routine builds a panel or
 * chart bitmap and hands it to DrawFramedImage, which wraps it in eight frame bitmaps and stores
 * the result in m_bitmapCanvas. GetImgBytesStream, GetImgWidth and GetImgHeight read that canvas,
 * and GetClickMap returns the map text built during the last chart render.
 */
using MaAccessLib;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;

namespace BrileDor
{
	public class IndicatorImg
	{
		/// <summary>
		/// Returns the map markup only when click-through is switched on for the current dashboard
		/// kind: mobile pages follow m_bClickThruMobileEnabled, and every other kind follows
		/// m_bClickThruEnabled. The markup comes from the last bar or pie render. For the
		/// single-value kinds, or before any chart render, it is the empty string left by the field
		/// initializer or by Clear.
		/// </summary>
		public string GetClickMap()
		{
			bool bEnabled = false;
			if (this.m_eDashboardType == DashboardPageType.DSPType_MobileDevice)
			{
				if (this.m_bClickThruMobileEnabled)
				{
					bEnabled = true;
				}
			}
			else if (this.m_bClickThruEnabled)
			{
				bEnabled = true;
			}
			if (bEnabled)
			{
				return this.m_sClickMapHTML;
			}
			return "";
		}

		/// <summary>
		/// Only GetClickMap reads this switch; the per-bar and per-slice links inside the map are
		/// still chosen during rendering.
		/// </summary>
		public void SetClickThruEnabled(bool b)
		{
			this.m_bClickThruEnabled = b;
		}

		public void SetClickThruMobileEnabled(bool b)
		{
			this.m_bClickThruMobileEnabled = b;
		}

		/// <summary>
		/// The four maps set here and below are stored by reference, keyed by indicator ID, and
		/// read at render time. The bar and pie renderers look up every group member in them, so a
		/// caller that changes a map after setting it changes the next render.
		/// </summary>
		public void SetIndicatorNames(SortedList<string, string> list)
		{
			this.m_mapIndicatorNames = list;
		}

		public void SetIndicatorDescs(SortedList<string, string> list)
		{
			this.m_mapIndicatorDescriptions = list;
		}

		public void SetIndicatorClickThruMobiles(SortedList<string, string> list)
		{
			this.m_mapIndicatorClickThruMobiles = list;
		}

		/// <summary>
		/// RenderImg reads this map and the mobile one by this indicator's own ID, and it
		/// overwrites m_sClickThru and m_sClickThruMobile on every render. That replaces any
		/// ClickThru lines read from the INI text, and an ID missing from the map clears the link.
		/// </summary>
		public void SetIndicatorClickThrus(SortedList<string, string> list)
		{
			this.m_mapIndicatorClickThrus = list;
		}

		/// <summary>
		/// Frees the rendered canvas and empties the link and map strings, so the next
		/// GetImgBytesStream, GetImgWidth or GetImgHeight call renders again. Loaded settings,
		/// frame bitmaps and the current value are kept.
		/// </summary>
		public void Clear()
		{
			if (this.m_bitmapCanvas != null)
			{
				this.m_bitmapCanvas.Dispose();
				this.m_bitmapCanvas = null;
			}
			this.m_sClickThruMobile = "";
			this.m_sClickThru = "";
			this.m_sClickMapHTML = "";
		}

		/// <summary>
		/// Set from IndicatorVisible, where any value other than "0" counts as visible; the field
		/// starts false.
		/// </summary>
		public bool IsVisible()
		{
			return this.m_bVisible;
		}

		public long GetDisplayOrder()
		{
			return (long)this.m_nIndicatorDisplayOrder;
		}

		/// <summary>
		/// Casts the raw INI number without checking it, so a type outside 1 to 8 comes back as an
		/// unnamed enum value, and RenderImg draws nothing for it.
		/// </summary>
		public IndicatorImg.IndicatorType GetIndicatorType()
		{
			return (IndicatorImg.IndicatorType)this.m_nIndicatorType;
		}

		/// <summary>
		/// True for any nonzero ChartFloatStyle value; the field starts at 0.
		/// </summary>
		public bool IsStartAtNewRow()
		{
			return this.m_nChartFloatStyle != 0;
		}

		public string GetIndicatorID()
		{
			return this.m_sIndicatorID;
		}

		public string GetIndicatorName()
		{
			return this.m_sTitle;
		}

		public string GetIndicatorDesc()
		{
			return this.m_sDescription;
		}

		/// <summary>
		/// Chooses the mobile link on mobile dashboards and the desktop link otherwise. Both links
		/// are refreshed from the click-through maps on each RenderImg.
		/// </summary>
		public string GetIndicatorAutoClickThru()
		{
			string result = "";
			if (this.m_eDashboardType == DashboardPageType.DSPType_MobileDevice)
			{
				result = this.m_sClickThruMobile;
			}
			else
			{
				result = this.m_sClickThru;
			}
			return result;
		}

		public string GetIndicatorClickThruWindowsClient()
		{
			return this.m_sClickThru;
		}

		public string GetIndicatorClickThruMobile()
		{
			return this.m_sClickThruMobile;
		}

		/// <summary>
		/// Reads one indicator's settings from INI-style text. Lines are split on every CR and LF
		/// separately, so a CRLF pair leaves an empty entry, which the length check skips. Keys are
		/// matched exactly and case-sensitively. Unknown keys, lines with an empty value and lines
		/// with more than one '=' change nothing, so those fields keep their earlier or initial
		/// values. Several keys depend on ones read before them, as noted below, so line order
		/// matters.
		/// </summary>
		public void LoadIniProperties(string sIni)
		{
			char[] lineSeparators = new char[]
			{
				'\r',
				'\n'
			};
			string[] lines = sIni.Split(lineSeparators);
			foreach (string line in lines)
			{
				if (line.Length > 0)
				{
					// Only the first ClickThru line is kept, while the field is still null or
					// empty; later ones are ignored. "ClickThruMobile=" does not start with
					// "ClickThru=", because its tenth character is 'M', so each key lands in its
					// own field.
					if (this.m_sClickThru == null || this.m_sClickThru.Length <= 0)
					{
						if (line.IndexOf("ClickThru=") == 0)
						{
							this.m_sClickThru = line.Replace("ClickThru=", "").Replace("#MXEQ#", "=");
						}
					}
					if (this.m_sClickThruMobile == null || this.m_sClickThruMobile.Length <= 0)
					{
						if (line.IndexOf("ClickThruMobile=") == 0)
						{
							this.m_sClickThruMobile = line.Replace("ClickThruMobile=", "").Replace("#MXEQ#", "=");
						}
					}
					char[] keySeparator = new char[]
					{
						'='
					};
					string sKey = "";
					string sValue = "";
					// Splitting on '=' gives exactly two parts only when the line has one '=':
					// "IndicatorWidth=200" yields key IndicatorWidth and value 200. "a=b=c" yields
					// three parts, leaves key and value empty, and the line is skipped. Titles and
					// descriptions can therefore hold '=' only through the [MXEQ] token replaced
					// below.
					string[] parts = line.Split(keySeparator);
					// A line without '=' is a section header only if it starts with '[' and ends
					// with ']': "[SALES]" sets the indicator ID to "SALES". The last header in the
					// text wins, and that ID is the key for every later map lookup.
					if (parts.Length == 1)
					{
						string sSection = parts[0];
						if (sSection.Substring(0, 1) == "[" && sSection.Substring(sSection.Length - 1, 1) == "]")
						{
							this.m_sIndicatorID = sSection.Substring(1, sSection.Length - 2);
						}
					}
					else
					{
						if (parts.Length == 2)
						{
							sKey = parts[0];
							sValue = parts[1];
						}
						// A key with an empty value is skipped entirely, so its field keeps its
						// previous value.
						if (sValue.Length > 0)
						{
							switch (sKey)
							{
							// int.Parse, like the other Parse calls below, uses the current
							// culture and throws on text that is not a number. Nothing here
							// catches the exception, so one bad value stops the whole load and
							// leaves the later lines unread.
							case "IndicatorOrder":
								if (sValue.Length <= 0)
								{
									sValue = "0";
								}
								this.m_nIndicatorDisplayOrder = int.Parse(sValue);
								break;
							// The type number picks the drawing routine in RenderImg, 1 to 8 in
							// IndicatorType order. It also gates IndicatorColorBackground below,
							// so it needs to appear before that key.
							case "IndicatorDisplayType":
								if (sValue.Length <= 0)
								{
									sValue = "1";
								}
								this.m_nIndicatorType = int.Parse(sValue);
								break;
							// This key and the other "!= 0" flags treat any value other than "0"
							// as true, while the alarm flags below need exactly "1". A value of
							// "2" therefore turns IndicatorVisible on but IndicatorEnable off.
							case "IndicatorVisible":
								if (sValue.Length <= 0)
								{
									sValue = "0";
								}
								this.m_bVisible = (sValue != "0");
								break;
							case "IndicatorEnableScale":
								if (sValue.Length <= 0)
								{
									sValue = "1";
								}
								this.m_bEnableScale = (sValue != "0");
								break;
							case "IndicatorShowCurrency":
								if (sValue.Length <= 0)
								{
									sValue = "0";
								}
								this.m_bShowCurrency = (sValue != "0");
								break;
							// Number of decimals, read only by the non-LCD text display when it
							// builds its F format string.
							case "IndicatorNuberOfDecimals":
								if (sValue.Length <= 0)
								{
									sValue = "2";
								}
								this.m_nDecimals = short.Parse(sValue);
								break;
							// The text size is multiplied by 1.2 for the non-LCD value font, so 16
							// gives 19.2 points.
							case "IndicatorTextSize":
								if (sValue.Length <= 0)
								{
									this.m_nTextSize = this.TEXTSIZE[2];
								}
								else
								{
									this.m_nTextSize = short.Parse(sValue);
								}
								break;
							// The [MXEQ] and [MXNL] tokens become '=' and CRLF, so one INI line
							// can carry a multi-line title. The renderers later append a scaling
							// note to m_sTitle itself.
							case "IndicatorTitle":
								if (sValue.Length > 0)
								{
									sValue = sValue.Replace(this.szEqual, "=");
									sValue = sValue.Replace(this.szNewLine, "\r\n");
									this.m_sTitle = sValue;
								}
								break;
							// Gets the same token replacement as the title.
							case "IndicatorDescription":
								if (sValue.Length <= 0)
								{
									sValue = this.m_sTitle;
								}
								sValue = sValue.Replace(this.szEqual, "=");
								sValue = sValue.Replace(this.szNewLine, "\r\n");
								this.m_sDescription = sValue;
								break;
							// Width and height size only the bar and pie chart bitmaps; the gauge
							// kinds use fixed panel sizes.
							case "IndicatorWidth":
								if (sValue.Length <= 0)
								{
									sValue = "150";
								}
								this.m_nWidth = int.Parse(sValue);
								break;
							case "IndicatorHeight":
								if (sValue.Length <= 0)
								{
									sValue = "100";
								}
								this.m_nHeight = int.Parse(sValue);
								break;
							case "IndicatorScalingUnit":
								if (sValue.Length <= 0)
								{
									sValue = "1";
								}
								// The number is parsed as float and widened to double, so it
								// carries float precision, as do the other float.Parse keys below.
								this.m_fScalingUnit = (double)float.Parse(sValue);
								break;
							case "IndicatorAlarmValue":
								if (sValue.Length <= 0)
								{
									sValue = "0";
								}
								this.m_fAlarmValue = (double)float.Parse(sValue);
								break;
							// IndicatorEnable drives the alarm coloring: renderers switch to the
							// alarm color when it is true and the scaled value is at or above the
							// alarm value.
							case "IndicatorEnable":
								if (sValue.Length <= 0)
								{
									sValue = "0";
								}
								this.m_bAlarmEnable = (sValue == "1");
								break;
							case "IndicatorNotify":
								if (sValue.Length <= 0)
								{
									sValue = "0";
								}
								this.m_bAlarmNotify = (sValue == "1");
								break;
							case "IndicatorBeep":
								if (sValue.Length <= 0)
								{
									sValue = "0";
								}
								this.m_bAlarmBeep = (sValue == "1");
								break;
							case "IndicatorPlayWave":
								if (sValue.Length <= 0)
								{
									sValue = "0";
								}
								this.m_bAlarmPlayWave = (sValue == "1");
								break;
							case "IndicatorWaveFilename":
								this.m_sAlarmPlayWaveFilename = sValue;
								break;
							// The five Compound strings are semicolon lists that
							// LoadGroupChartProperties splits after the loop. Entry i of the color
							// and image lists belongs to entry i of CompoundIndicators.
							case "CompoundIndicators":
								this.m_sCompoundIndicators = sValue;
								break;
							case "IndicatorCompoundBGColors":
								this.m_sCompoundIndicatorBgColors = sValue;
								break;
							case "CompoundIndicatorBgImgs":
								this.m_sCompoundIndicatorBgImgs = sValue;
								break;
							case "CompoundIndicatorValueColors":
								this.m_sCompoundIndicatorValueColors = sValue;
								break;
							case "CompoundIndicatorValueImgs":
								this.m_sCompoundIndicatorValueImgs = sValue;
								break;
							// Makes bars, pie slices and legend swatches use image resources
							// instead of solid colors.
							case "CompoundUseImage":
								if (sValue.Length <= 0)
								{
									sValue = "0";
								}
								this.m_bUserBarImage = (sValue == "1");
								break;
							// In RenderBarChart the bar width sets each bar's width, and the
							// spacer sets the gap after each bar.
							case "CompoundIndicatorBarWidth":
								if (sValue.Length <= 0)
								{
									sValue = "40";
								}
								this.m_nBarWidth = long.Parse(sValue);
								break;
							case "CompoundIndicatorBarHeight":
								if (sValue.Length <= 0)
								{
									sValue = "200";
								}
								this.m_nBarHeight = long.Parse(sValue);
								break;
							case "CompoundIndicatorBarSpacer":
								if (sValue.Length <= 0)
								{
									sValue = "0";
								}
								this.m_nBarPieSpacer = long.Parse(sValue);
								break;
							case "CompoundIndicatorGridOn":
								if (sValue.Length <= 0)
								{
									sValue = "1";
								}
								this.m_bBarGridOn = (sValue != "0");
								break;
							case "CompoundIndicatorPieSliceSpacerOn":
								if (sValue.Length <= 0)
								{
									sValue = "0";
								}
								this.m_bPieSliceSpacerOn = (sValue != "0");
								break;
							case "CompoundIndicatorPieShowValueInLegend":
								if (sValue.Length <= 0)
								{
									sValue = "1";
								}
								this.m_bShowValueInLegend = (sValue != "0");
								break;
							case "CompoundControlWidth":
								if (sValue.Length <= 0)
								{
									sValue = "300";
								}
								this.m_nCompoundControlWidth = long.Parse(sValue);
								break;
							case "CompoundControlHeight":
								if (sValue.Length <= 0)
								{
									sValue = "300";
								}
								this.m_nCompoundControlHeight = long.Parse(sValue);
								break;
							case "CompoundControlSpacer":
								if (sValue.Length <= 0)
								{
									sValue = "10";
								}
								this.m_nCompoundControlSpacer = long.Parse(sValue);
								break;
							// Min and max are normalized only when IndicatorFixTotal is read, and
							// the tick delta is derived from them. The expected order is therefore
							// min, max, fix total, then tic delta.
							case "IndicatorMinValue":
								if (sValue.Length <= 0)
								{
									sValue = "0";
								}
								this.m_fMinValue = (double)float.Parse(sValue);
								break;
							case "IndicatorMaxValue":
								if (sValue.Length <= 0)
								{
									sValue = "0";
								}
								this.m_fMaxValue = (double)float.Parse(sValue);
								break;
							// Once the fix total is read, the range is repaired: equal bounds
							// widen to ten units above min, and reversed bounds swap. Min 50 with
							// max 20 becomes 20 to 50, and min 5 with max 5 becomes 5 to 15. The
							// renderers divide by this span, so a zero span would leave them
							// dividing by zero.
							case "IndicatorFixTotal":
								if (sValue.Length <= 0)
								{
									sValue = "0";
								}
								this.m_fFixTotal = (double)float.Parse(sValue);
								if (this.m_fMinValue == this.m_fMaxValue)
								{
									this.m_fMaxValue = this.m_fMinValue + 10.0;
								}
								if (this.m_fMinValue > this.m_fMaxValue)
								{
									double fMinValue = this.m_fMinValue;
									this.m_fMinValue = this.m_fMaxValue;
									this.m_fMaxValue = fMinValue;
								}
								break;
							// A zero delta falls back to a tenth of the span read so far, so 0 to
							// 50 gives 5. Every renderer divides the span by this delta to count
							// ticks, so it must not stay zero.
							case "IndicatorTicDelta":
								if (sValue.Length <= 0)
								{
									sValue = "0";
								}
								this.m_fTicDelta = (double)float.Parse(sValue);
								if (this.m_fTicDelta == 0.0)
								{
									this.m_fTicDelta = (this.m_fMaxValue - this.m_fMinValue) / 10.0;
								}
								break;
							// The background color is kept only for types 7 and 8, so the type
							// line must come first; the code after the loop overwrites it for the
							// other types anyway. The value is a hex number passed to FromWin32,
							// where the low byte is red: "ff0000" gives blue 255.
							case "IndicatorColorBackground":
								if (this.m_nIndicatorType < 7)
								{
									break;
								}
								if (sValue.Length <= 0)
								{
									sValue = "#ffdcc8";
									this.m_colorBackground = ColorTranslator.FromHtml(sValue);
									break;
								}
								this.m_colorBackground = ColorTranslator.FromWin32(int.Parse(sValue, NumberStyles.HexNumber));
								break;
							// The legend position sets the chart layout: 1 puts the legend right
							// of the plot, 2 above it, 3 below it, 4 (pie only) puts labels beside
							// the slices, and any other value puts the legend on the left.
							case "IndicatorLegendPosition":
								if (sValue.Length <= 0)
								{
									sValue = "0";
								}
								this.m_nLegendPosition = short.Parse(sValue);
								break;
							case "IndicatorTitleFontSize":
								if (sValue.Length <= 0)
								{
									sValue = "12";
								}
								this.m_nTitleFontSize = short.Parse(sValue);
								break;
							case "IndicatorTitleFontBold":
								if (sValue.Length <= 0)
								{
									sValue = "0";
								}
								this.m_nTitleFontBold = short.Parse(sValue);
								break;
							case "IndicatorLegendFontSize":
								if (sValue.Length <= 0)
								{
									sValue = "10";
								}
								this.m_nLegendFontSize = short.Parse(sValue);
								break;
							case "ChartFloatStyle":
								if (sValue.Length <= 0)
								{
									sValue = "0";
								}
								this.m_nChartFloatStyle = short.Parse(sValue);
								break;
							// The title color is read the same way as the other colors, as a Win32
							// hex number.
							case "IndicatorColorTitle":
								if (sValue.Length <= 0)
								{
									this.m_colorTitleText = ColorTranslator.FromHtml("#000000");
									break;
								}
								this.m_colorTitleText = ColorTranslator.FromWin32(int.Parse(sValue, NumberStyles.HexNumber));
								break;
							case "IndicatorColorText":
								if (sValue.Length <= 0)
								{
									sValue = "0";
								}
								this.m_colorText = ColorTranslator.FromWin32(int.Parse(sValue, NumberStyles.HexNumber));
								break;
							case "IndicatorColorNeedle":
								if (sValue.Length <= 0)
								{
									sValue = "400000";
								}
								this.m_colorNeedle = ColorTranslator.FromWin32(int.Parse(sValue, NumberStyles.HexNumber));
								break;
							case "IndicatorColorBand":
								if (sValue.Length <= 0)
								{
									sValue = "0000ff";
								}
								this.m_colorAlarmBand = ColorTranslator.FromWin32(int.Parse(sValue, NumberStyles.HexNumber));
								break;
							case "IndicatorBKImageFilename":
								this.m_sBackgroundImageFilename = sValue;
								break;
							}
						}
					}
				}
			}
			// The group kinds need their member lists before rendering. For every other type the
			// background becomes the fixed color parsed from this string, which overrides any
			// IndicatorColorBackground value.
			if (this.m_nIndicatorType == 7 || this.m_nIndicatorType == 8)
			{
				this.LoadGroupChartProperties();
			}
			else
			{
				this.m_colorBackground = ColorTranslator.FromHtml("0xFFFFFFFF");
			}
		}

		/// <summary>
		/// Rebuilds the five parallel lists from the semicolon strings. The lists are cleared
		/// first, so loading again replaces entries rather than appending them. Split keeps empty
		/// entries: "A;;B" gives three members with an empty one in the middle, and "A;B;" gives a
		/// trailing empty member. Each list is filled on its own, so the color and image lists can
		/// be shorter than the member list; the renderers check Count before indexing them.
		/// </summary>
		private void LoadGroupChartProperties()
		{
			this.m_listGroupIndicators.Clear();
			this.m_listGroupIndicatorsBgColors.Clear();
			this.m_listGroupIndicatorsBgImgs.Clear();
			this.m_listGroupIndicatorsValueColors.Clear();
			this.m_listGroupIndicatorsValueImgs.Clear();
			if (this.m_sCompoundIndicators.Length > 0)
			{
				char[] separator = new char[]
				{
					';'
				};
				string[] indicators = this.m_sCompoundIndicators == null ? null : this.m_sCompoundIndicators.Split(separator);
				// When one of these four strings is null, its list stays empty.
				string[] bgColors = this.m_sCompoundIndicatorBgColors == null ? null : this.m_sCompoundIndicatorBgColors.Split(separator);
				string[] bgImgs = this.m_sCompoundIndicatorBgImgs == null ? null : this.m_sCompoundIndicatorBgImgs.Split(separator);
				string[] valueColors = this.m_sCompoundIndicatorValueColors == null ? null : this.m_sCompoundIndicatorValueColors.Split(separator);
				string[] valueImgs = this.m_sCompoundIndicatorValueImgs == null ? null : this.m_sCompoundIndicatorValueImgs.Split(separator);
				for (int i = 0; indicators != null && i < indicators.Length; i++)
				{
					this.m_listGroupIndicators.Add(indicators[i]);
				}
				for (int i = 0; bgColors != null && i < bgColors.Length; i++)
				{
					this.m_listGroupIndicatorsBgColors.Add(bgColors[i]);
				}
				for (int i = 0; bgImgs != null && i < bgImgs.Length; i++)
				{
					this.m_listGroupIndicatorsBgImgs.Add(bgImgs[i]);
				}
				for (int i = 0; valueColors != null && i < valueColors.Length; i++)
				{
					this.m_listGroupIndicatorsValueColors.Add(valueColors[i]);
				}
				for (int i = 0; valueImgs != null && i < valueImgs.Length; i++)
				{
					this.m_listGroupIndicatorsValueImgs.Add(valueImgs[i]);
				}
			}
		}

		public void SetDashboardType(DashboardPageType eType)
		{
			this.m_eDashboardType = eType;
		}

		public void SetRuntimeID(string sRuntimeID)
		{
			this.m_sRuntimeUniqueID = sRuntimeID;
		}

		public string GetRuntimeID()
		{
			return this.m_sRuntimeUniqueID;
		}

		/// <summary>
		/// Renders on demand when no canvas exists, then encodes the canvas as JPEG. An empty array
		/// means rendering produced nothing, which happens when the type number matches no case in
		/// RenderImg.
		/// </summary>
		public byte[] GetImgBytesStream()
		{
			if (this.m_bitmapCanvas == null)
			{
				this.RenderImg();
			}
			if (this.m_bitmapCanvas == null)
			{
				return new byte[0];
			}
			MemoryStream memoryStream = new MemoryStream();
			this.m_bitmapCanvas.Save(memoryStream, ImageFormat.Jpeg);
			byte[] result = memoryStream.ToArray();
			memoryStream.Close();
			return result;
		}

		/// <summary>
		/// Stores the shared value map, keyed by indicator ID. The map held before is cleared in
		/// place first, so a caller that passed it earlier and still holds it sees it emptied. For
		/// single-value types this indicator's own entry goes on to SetValue(string), which
		/// renders. Group types only store the map and read it the next time RenderImg runs. A
		/// missing ID leaves the old value and the old canvas untouched.
		/// </summary>
		public void SetValue(SortedList<string, string> list)
		{
			if (this.m_mapIndicatorValues != null)
			{
				this.m_mapIndicatorValues.Clear();
			}
			this.m_mapIndicatorValues = list;
			if (this.m_nIndicatorType != 7 && this.m_nIndicatorType != 8)
			{
				if (list.ContainsKey(this.m_sIndicatorID))
				{
					string value = list[this.m_sIndicatorID];
					this.SetValue(value);
				}
			}
		}

		/// <summary>
		/// Parses the text in the current culture, then divides it by the scaling unit unless that
		/// unit is zero: "2500" with a unit of 1000 stores 2.5. It renders only when the parsed
		/// number differs from the stored value, and the comparison is made against the stored,
		/// already divided value. Text that is not a number throws before anything changes.
		/// </summary>
		public virtual void SetValue(string sValue)
		{
			float fValue = float.Parse(sValue);
			if ((double)fValue != this.m_fActualValue)
			{
				this.m_fActualValue = (double)fValue;
				if (this.m_fScalingUnit != 0.0)
				{
					this.m_fActualValue /= this.m_fScalingUnit;
				}
				this.RenderImg();
			}
		}

		/// <summary>
		/// Wraps content in a nine-part frame and makes the result the new canvas. The canvas grows
		/// by the top-left and bottom-left heights and by the middle-left and middle-right widths:
		/// 162 by 145 content with 8-pixel pieces becomes 178 by 161. Corners are drawn at natural
		/// size and the edges are stretched along the content. The content is drawn last, offset by
		/// the top-left piece's size, which is the offset the chart maps add. All eight pieces must
		/// already be loaded, which RenderImg does, and the content image is disposed here.
		/// </summary>
		private void DrawFramedImage(Image tmpCanvas)
		{
			if (tmpCanvas != null)
			{
				int contentWidth = tmpCanvas.Width;
				int contentHeight = tmpCanvas.Height;
				int canvasWidth = contentWidth;
				int canvasHeight = contentHeight;
				if (this.m_bitmapFrameTopLeft != null)
				{
					canvasHeight += this.m_bitmapFrameTopLeft.Height;
				}
				if (this.m_bitmapFrameBottomLeft != null)
				{
					canvasHeight += this.m_bitmapFrameBottomLeft.Height;
				}
				if (this.m_bitmapFrameMiddleLeft != null)
				{
					canvasWidth += this.m_bitmapFrameMiddleLeft.Width;
				}
				if (this.m_bitmapFrameMiddleRight != null)
				{
					canvasWidth += this.m_bitmapFrameMiddleRight.Width;
				}
				// m_bitmapCanvas is overwritten without being disposed, which relies on the caller
				// having released the old canvas first, as RenderImg does.
				this.m_bitmapCanvas = new Bitmap(canvasWidth, canvasHeight);
				Graphics graphics = Graphics.FromImage(this.m_bitmapCanvas);
				graphics.DrawImage(this.m_bitmapFrameTopLeft, 0, 0);
				RectangleF destRect;
				destRect = default(RectangleF);
				destRect.X = (float)this.m_bitmapFrameTopLeft.Width;
				destRect.Y = 0f;
				destRect.Width = (float)(contentWidth + this.m_bitmapFrameTopLeft.Width);
				destRect.Height = (float)this.m_bitmapFrameTopLeft.Height;
				graphics.DrawImage(this.m_bitmapFrameTopCenter, destRect);
				graphics.DrawImage(this.m_bitmapFrameTopRight, this.m_bitmapFrameTopLeft.Width + contentWidth, 0);
				destRect.X = 0f;
				destRect.Y = (float)this.m_bitmapFrameTopLeft.Height;
				destRect.Width = (float)this.m_bitmapFrameMiddleLeft.Width;
				destRect.Height = (float)contentHeight;
				graphics.DrawImage(this.m_bitmapFrameMiddleLeft, destRect);
				destRect.X = (float)(this.m_bitmapFrameTopLeft.Width + contentWidth);
				destRect.Y = (float)this.m_bitmapFrameTopLeft.Height;
				destRect.Width = (float)this.m_bitmapFrameMiddleRight.Width;
				destRect.Height = (float)contentHeight;
				graphics.DrawImage(this.m_bitmapFrameMiddleRight, destRect);
				graphics.DrawImage(this.m_bitmapFrameBottomLeft, 0, this.m_bitmapFrameTopLeft.Height + contentHeight);
				destRect.X = (float)this.m_bitmapFrameTopLeft.Width;
				destRect.Y = (float)(this.m_bitmapFrameTopLeft.Height + contentHeight);
				destRect.Width = (float)(contentWidth + this.m_bitmapFrameTopLeft.Width);
				destRect.Height = (float)this.m_bitmapFrameBottomLeft.Height;
				graphics.DrawImage(this.m_bitmapFrameBottomCenter, destRect);
				graphics.DrawImage(this.m_bitmapFrameBottomRight, this.m_bitmapFrameTopLeft.Width + contentWidth, this.m_bitmapFrameTopLeft.Height + contentHeight);
				graphics.DrawImage(tmpCanvas, this.m_bitmapFrameTopLeft.Width, this.m_bitmapFrameTopLeft.Height);
				graphics.Dispose();
				graphics = null;
				tmpCanvas.Dispose();
				tmpCanvas = null;
			}
		}

		/// <summary>
		/// Rebuilds the canvas from the current settings and value. It releases the old canvas,
		/// loads the eight frame bitmaps from resources once per instance (checking only the
		/// top-left one), and refreshes both click-through links by this indicator's ID. The type
		/// number then picks the routine; a number outside 1 to 8 matches no case and leaves the
		/// canvas null. An exception from any routine becomes a framed error panel instead of
		/// escaping.
		/// </summary>
		public void RenderImg()
		{
			if (this.m_bitmapCanvas != null)
			{
				this.m_bitmapCanvas.Dispose();
				this.m_bitmapCanvas = null;
			}
			if (this.m_bitmapFrameTopLeft == null)
			{
				object resource = Resource1.ResourceManager.GetObject("top_left", Resource1.Culture);
				this.m_bitmapFrameTopLeft = (Bitmap)resource;
				resource = null;
				resource = Resource1.ResourceManager.GetObject("top_center", Resource1.Culture);
				this.m_bitmapFrameTopCenter = (Bitmap)resource;
				resource = null;
				resource = Resource1.ResourceManager.GetObject("top_right", Resource1.Culture);
				this.m_bitmapFrameTopRight = (Bitmap)resource;
				resource = null;
				resource = Resource1.ResourceManager.GetObject("middle_left", Resource1.Culture);
				this.m_bitmapFrameMiddleLeft = (Bitmap)resource;
				resource = null;
				resource = Resource1.ResourceManager.GetObject("middle_right", Resource1.Culture);
				this.m_bitmapFrameMiddleRight = (Bitmap)resource;
				resource = null;
				resource = Resource1.ResourceManager.GetObject("bottom_left", Resource1.Culture);
				this.m_bitmapFrameBottomLeft = (Bitmap)resource;
				resource = null;
				resource = Resource1.ResourceManager.GetObject("bottom_center", Resource1.Culture);
				this.m_bitmapFrameBottomCenter = (Bitmap)resource;
				resource = null;
				resource = Resource1.ResourceManager.GetObject("bottom_right", Resource1.Culture);
				this.m_bitmapFrameBottomRight = (Bitmap)resource;
				resource = null;
			}
			if (this.m_mapIndicatorClickThrus != null && this.m_mapIndicatorClickThrus.ContainsKey(this.m_sIndicatorID))
			{
				this.m_sClickThru = this.m_mapIndicatorClickThrus[this.m_sIndicatorID];
			}
			else
			{
				this.m_sClickThru = "";
			}
			if (this.m_mapIndicatorClickThruMobiles != null && this.m_mapIndicatorClickThruMobiles.ContainsKey(this.m_sIndicatorID))
			{
				this.m_sClickThruMobile = this.m_mapIndicatorClickThruMobiles[this.m_sIndicatorID];
			}
			else
			{
				this.m_sClickThruMobile = "";
			}
			try
			{
				switch (this.m_nIndicatorType)
				{
				case 1:
					this.RenderAguageImg();
					break;
				case 2:
					this.RenderLgaugeImg();
					break;
				case 3:
					this.RenderNumLCDGauage(true);
					break;
				case 4:
					this.RenderNumLCDGauage(false);
					break;
				case 5:
					this.RenderThermometerImg();
					break;
				case 6:
					this.RenderColorBarImg();
					break;
				case 7:
					this.RenderBarChart();
					break;
				case 8:
					this.RenderPieChart();
					break;
				}
			}
			catch (Exception ex)
			{
				string sTypeName = "";
				switch (this.m_nIndicatorType)
				{
				case 1:
					sTypeName = "IndicatorType.TypeAgauage";
					break;
				case 2:
					sTypeName = "IndicatorType.TypeLgauage";
					break;
				case 3:
					sTypeName = "IndicatorType.TypeNumGauage";
					break;
				case 4:
					sTypeName = "IndicatorType.TypeTextIndicaotr";
					break;
				case 5:
					sTypeName = "IndicatorType.TypeThermometer";
					break;
				case 6:
					sTypeName = "IndicatorType.TypeColorBar";
					break;
				case 7:
					sTypeName = "IndicatorType.TypeJSBarChart";
					break;
				case 8:
					sTypeName = "IndicatorType.TypeJSPieChart";
					break;
				}
				Font font = new Font("Microsoft Sans Serif", 10f);
				Brush brush = new SolidBrush(Color.DarkBlue);
				int errorWidth = 300;
				int errorHeight = 100;
				Image image = new Bitmap(errorWidth, errorHeight);
				Graphics graphics = Graphics.FromImage(image);
				Rectangle rect;
				rect = new Rectangle(0, 0, image.Width, image.Height);
				graphics.FillRectangle(new SolidBrush(Color.White), rect);
				StringFormat stringFormat = new StringFormat();
				stringFormat.Alignment = StringAlignment.Center;
				string sName = this.m_sTitle;
				if (sName == null || sName.Length <= 0)
				{
					sName = this.m_sIndicatorID;
				}
				if (sName == null || sName.Length <= 0)
				{
					sName = " N/A ";
				}
				string sMessage = string.Format("Failed to render image for indicator type:{0};\r\nIndicator Name: {1}\r\n{2}", sTypeName, sName, ex.Message);
				graphics.DrawString(sMessage, font, brush, rect, stringFormat);
				graphics.Dispose();
				graphics = null;
				this.DrawFramedImage(image);
				image.Dispose();
				image = null;
			}
		}

		/// <summary>
		/// Draws a half-circle dial on a resource bitmap and frames it in a 162 by 145 panel. The
		/// background is the resource named by the background file name, lower-cased with ".jpg"
		/// removed, falling back to AgaugeBG when the name is empty or not found. The pivot sits 26
		/// pixels above the bottom, centered after allowing for its 6-pixel size. The scale radius
		/// is half the width less 32, and min sits at the left end.
		/// </summary>
		private void RenderAguageImg()
		{
			Font titleFont = new Font("Microsoft Sans Serif", 10f);
			Font scaleFont = new Font("Microsoft Sans Serif", 9f);
			Brush pivotBrush = new SolidBrush(Color.Gray);
			Brush needleBrush = new SolidBrush(this.m_colorNeedle);
			Brush alarmBrush = new SolidBrush(this.m_colorAlarmBand);
			Brush textBrush = new SolidBrush(this.m_colorText);
			int valueColor = int.Parse("400080", NumberStyles.HexNumber);
			Brush valueBrush = new SolidBrush(ColorTranslator.FromWin32(valueColor));
			Font valueFont = new Font("Microsoft Sans Serif", 12f, FontStyle.Regular);
			object resource = null;
			if (this.m_sBackgroundImageFilename.Length <= 0)
			{
				resource = Resource1.ResourceManager.GetObject("AgaugeBG", Resource1.Culture);
			}
			else
			{
				string sResourceName = this.m_sBackgroundImageFilename.ToLower().Replace(".jpg", "");
				resource = Resource1.ResourceManager.GetObject(sResourceName, Resource1.Culture);
				if (resource == null)
				{
					resource = Resource1.ResourceManager.GetObject("AgaugeBG", Resource1.Culture);
				}
			}
			Image gaugeImage = (Bitmap)resource;
			Graphics gaugeGraphics = Graphics.FromImage(gaugeImage);
			float gaugeWidth = (float)gaugeImage.Width;
			float gaugeHeight = (float)gaugeImage.Height;
			float pivotSize = 6f;
			float centerX = (gaugeWidth - pivotSize) / 2f;
			float centerY = gaugeHeight - 26f;
			StringFormat centerFormat = new StringFormat();
			centerFormat.Alignment = StringAlignment.Center;
			gaugeGraphics.FillEllipse(pivotBrush, centerX - pivotSize / 2f, centerY - pivotSize / 2f, pivotSize, pivotSize);
			double maxValue = this.m_fMaxValue;
			double minValue = this.m_fMinValue;
			double actualValue = this.m_fActualValue;
			double ticDelta = this.m_fTicDelta;
			// The tick count is the span divided by the delta, kept as a double: 0 to 50 by 5
			// gives 10. A value above max stretches max to 110 percent of the value and spreads
			// the same count over the new span, so a value of 60 gives max 66 and ticks every 6.6.
			double ticCount = (this.m_fMaxValue - this.m_fMinValue) / this.m_fTicDelta;
			if (this.m_fActualValue > maxValue)
			{
				maxValue = this.m_fActualValue * 1.1;
				ticDelta = (maxValue - minValue) / ticCount;
			}
			float ticSize = 4f;
			float scaleRadius = gaugeWidth / 2f - 32f;
			float needleLength = scaleRadius - 4f;
			double ticValue = minValue;
			// The angle step divides 180 degrees by the tick count, 18 degrees for 10 ticks, so
			// the labels run 0, 5, ... 50 from left to right.
			double angleStep = 180.0 / ticCount;
			for (double angle = 180.0; angle >= 0.0; angle -= angleStep)
			{
				double radians = angle * Math.PI / 180.0;
				// Screen y grows downward, so y subtracts the sine to put positive angles above
				// the pivot.
				float ticX = centerX + scaleRadius * (float)Math.Cos(radians);
				float ticY = centerY - scaleRadius * (float)Math.Sin(radians);
				gaugeGraphics.FillEllipse(textBrush, ticX, ticY, ticSize, ticSize);
				float labelRadius = scaleRadius + 8f;
				float labelCenterY = centerY - labelRadius * (float)Math.Sin(radians);
				float labelCenterX = centerX + labelRadius * (float)Math.Cos(radians);
				string sLabel = string.Format("{0}", ticValue);
				SizeF labelSize = gaugeGraphics.MeasureString(sLabel, scaleFont);
				float labelX = labelCenterX - labelSize.Width / 2f;
				float labelY = labelCenterY - labelSize.Height / 2f;
				// A label on the right half that would start less than 2 pixels past its tick is
				// moved to start 3 pixels past it. Every other label is shifted 2 pixels to the
				// right.
				if (angle < 90.0 && angle >= 0.0 && labelX < ticX + 2f)
				{
					if (labelX <= ticX + 3f)
					{
						labelX = ticX + 3f;
					}
				}
				else if (angle <= 180.0 && angle > 90.0 && labelX + labelSize.Width + 2f > ticX)
				{
					if (labelX + labelSize.Width < ticX - 3f)
					{
						labelX = ticX - 3f - labelSize.Width;
					}
					labelX += 2f;
				}
				else
				{
					labelX += 2f;
				}
				gaugeGraphics.DrawString(sLabel, scaleFont, textBrush, labelX, labelY);
				ticValue += ticDelta;
			}
			// The needle angle maps the value linearly from 180 degrees at min to 0 at max, so 25
			// on a 0 to 50 scale gives 90, straight up. A value below min gives more than 180 and
			// is pinned at 190, just past the left end. A value above max already stretched max,
			// so it lands near 16 degrees.
			double needleAngle = 180.0 * (1.0 - (actualValue - minValue) / (maxValue - minValue));
			if (needleAngle > 180.0)
			{
				needleAngle = 190.0;
			}
			double needleRadians = needleAngle * Math.PI / 180.0;
			double tipY = (double)centerY - (double)needleLength * Math.Sin(needleRadians);
			double tipX = (double)centerX + (double)needleLength * Math.Cos(needleRadians);
			// The needle is a triangle: its two base points lie at right angles to the needle, 2
			// pixels either side of the pivot center, and both sides meet at the tip.
			double baseAngle1 = needleAngle + 90.0;
			double baseAngle2 = baseAngle1 + 180.0;
			double baseRadians1 = baseAngle1 * Math.PI / 180.0;
			double baseRadians2 = baseAngle2 * Math.PI / 180.0;
			double base1X = (double)centerX + (double)(pivotSize - 2f) * Math.Cos(baseRadians1) / 2.0;
			double base1Y = (double)centerY - (double)(pivotSize - 2f) * Math.Sin(baseRadians1) / 2.0;
			double base2X = (double)centerX + (double)(pivotSize - 2f) * Math.Cos(baseRadians2) / 2.0;
			double base2Y = (double)centerY - (double)(pivotSize - 2f) * Math.Sin(baseRadians2) / 2.0;
			GraphicsPath needlePath = new GraphicsPath();
			needlePath.AddLine((float)base1X, (float)base1Y, (float)tipX, (float)tipY);
			needlePath.AddLine((float)tipX, (float)tipY, (float)base2X, (float)base2Y);
			// The alarm color applies when the alarm is on and the scaled value is at or above the
			// alarm value. The number display and the thermometer use the same test.
			if (this.m_bAlarmEnable && this.m_fActualValue >= this.m_fAlarmValue)
			{
				gaugeGraphics.FillPath(alarmBrush, needlePath);
			}
			else
			{
				gaugeGraphics.FillPath(needleBrush, needlePath);
			}
			RectangleF valueRect;
			// The value is centered under the pivot and printed with default number formatting, so
			// a long fraction prints in full.
			valueRect = new RectangleF(0f, centerY + pivotSize / 2f + 1f, gaugeWidth, gaugeHeight);
			string sValue = string.Format("{0}", actualValue);
			gaugeGraphics.DrawString(sValue, valueFont, valueBrush, valueRect, centerFormat);
			if (this.m_bitmapCanvas != null)
			{
				this.m_bitmapCanvas.Dispose();
				this.m_bitmapCanvas = null;
			}
			// The dial is drawn at natural size, 10 pixels in from the panel's top-left corner,
			// and the title fills the rest of the panel below it.
			int marginX = 10;
			int marginY = 10;
			int panelWidth = 162;
			int panelHeight = 145;
			Image panelImage = new Bitmap(panelWidth, panelHeight);
			Graphics panelGraphics = Graphics.FromImage(panelImage);
			panelGraphics.FillRectangle(new SolidBrush(Color.White), 0, 0, panelImage.Width, panelImage.Height);
			int imageWidth = gaugeImage.Width;
			int imageHeight = gaugeImage.Height;
			int x = marginX;
			int y = marginY;
			panelGraphics.DrawImage(gaugeImage, x, y, imageWidth, imageHeight);
			y += imageHeight + marginY;
			float titleWidth = (float)panelWidth;
			float titleHeight = (float)panelHeight - (float)y;
			RectangleF titleRect;
			titleRect = new RectangleF(0f, (float)y, titleWidth, titleHeight);
			StringFormat titleFormat = new StringFormat();
			titleFormat.Alignment = StringAlignment.Center;
			// The scaling note is appended to m_sTitle itself, and the Contains check stops it
			// being added again on later renders. Any unit other than 1 adds it, including 0 when
			// IndicatorScalingUnit was never read. With a unit of 1000, "Sales" becomes "Sales"
			// followed by a line "(x1000)".
			if (!this.m_sTitle.Contains("\r\n(x") && this.m_fScalingUnit != 1.0)
			{
				this.m_sTitle = string.Concat(new object[]
				{
					this.m_sTitle,
					"\r\n(x",
					this.m_fScalingUnit,
					")"
				});
			}
			panelGraphics.DrawString(this.m_sTitle, titleFont, textBrush, titleRect, titleFormat);
			this.DrawFramedImage(panelImage);
			panelGraphics.Dispose();
			panelImage.Dispose();
			panelGraphics = null;
			panelImage = null;
		}

		/// <summary>
		/// Draws a horizontal scale with a pointer inside a display area on a gauge background,
		/// then frames it in the same 162 by 145 panel. The background falls back to numeric_1, and
		/// the numericBg display is centered 3 pixels above the middle. The band image is scaled to
		/// the display width less 5 pixels on each side and placed 38 percent of the way down the
		/// display.
		/// </summary>
		private void RenderLgaugeImg()
		{
			Font titleFont = new Font("Microsoft Sans Serif", 10f);
			Brush needleBrush = new SolidBrush(this.m_colorNeedle);
			Brush alarmBrush = new SolidBrush(this.m_colorAlarmBand);
			Brush textBrush = new SolidBrush(this.m_colorText);
			object resource = null;
			if (this.m_sBackgroundImageFilename.Length <= 0)
			{
				resource = Resource1.ResourceManager.GetObject("numeric_1", Resource1.Culture);
			}
			else
			{
				string sResourceName = this.m_sBackgroundImageFilename.ToLower().Replace(".jpg", "");
				resource = Resource1.ResourceManager.GetObject(sResourceName, Resource1.Culture);
				if (resource == null)
				{
					resource = Resource1.ResourceManager.GetObject("numeric_1", Resource1.Culture);
				}
			}
			Image gaugeImage = (Bitmap)resource;
			Graphics gaugeGraphics = Graphics.FromImage(gaugeImage);
			resource = Resource1.ResourceManager.GetObject("numericBg", Resource1.Culture);
			Image displayImage = (Bitmap)resource;
			Graphics displayGraphics = Graphics.FromImage(displayImage);
			gaugeGraphics.DrawImage(displayImage, (gaugeImage.Width - displayImage.Width) / 2, (gaugeImage.Height - displayImage.Height) / 2 - 3, displayImage.Width, displayImage.Height);
			Image bandImage = Resource1.linearBandBg;
			float bandWidth = (float)bandImage.Width;
			float bandHeight = (float)bandImage.Height;
			int padding = 5;
			double bandOffsetRatio = 0.38;
			float scaleWidth = (float)(displayImage.Width - 2 * padding);
			float bandScale = scaleWidth / bandWidth;
			float scaleHeight = bandHeight * bandScale;
			float scaleX = (float)((gaugeImage.Width - displayImage.Width) / 2 + padding);
			float scaleY = (float)((gaugeImage.Height - displayImage.Height) / 2 - 3 + (int)((double)displayImage.Height * bandOffsetRatio));
			gaugeGraphics.DrawImage(bandImage, scaleX, scaleY, scaleWidth, scaleHeight);
			// The tick count is truncated to an integer, and the tick spacing is fixed from it
			// before max can change. A value at or above max raises max to 120 percent of the
			// value and spreads the same count over the new span with a whole-number delta. For
			// example, 0 to 10 by 1 with a value of 50 gives max 60 and delta 6, so labels 0, 6,
			// ... 60 fill the ten spaces. When integer division gives 0, the exact fraction is
			// used instead.
			int ticCount = (int)((this.m_fMaxValue - this.m_fMinValue) / this.m_fTicDelta);
			double maxValue = this.m_fMaxValue;
			double minValue = this.m_fMinValue;
			double ticDelta = this.m_fTicDelta;
			double actualValue = this.m_fActualValue;
			float ticSpacing = scaleWidth / (float)ticCount;
			if (actualValue >= this.m_fMaxValue)
			{
				maxValue = actualValue * 1.2;
				ticDelta = (double)((int)(maxValue - minValue) / ticCount);
				if (ticDelta <= 0.0)
				{
					ticDelta = (maxValue - minValue) / (double)ticCount;
				}
			}
			// The alarm band runs from the alarm value's share of the scale to the right end. The
			// share is taken against the min-to-max span.
			if (this.m_bAlarmEnable && this.m_fAlarmValue >= 0.0)
			{
				Pen alarmPen = new Pen(alarmBrush);
				alarmPen.Width = 5f;
				float alarmStartX = scaleX + (float)(scaleWidth * ((this.m_fAlarmValue - minValue) / (maxValue - minValue)));
				float alarmY = scaleY + 3f;
				float alarmEndX = scaleX + scaleWidth;
				gaugeGraphics.DrawLine(alarmPen, alarmStartX, alarmY, alarmEndX, alarmY);
			}
			Brush scaleBrush = new SolidBrush(this.m_colorText);
			Font scaleFont = new Font("Microsoft Sans Serif", 9f);
			float ticIndex = 0f;
			double ticValue = minValue;
			// Labels and tick lines are placed by index, not by value: label k sits k spacings
			// from the left edge, centered on its tick, with its bottom on the band's top edge.
			while (ticValue <= maxValue)
			{
				string sLabel = string.Format("{0}", ticValue);
				SizeF labelSize = gaugeGraphics.MeasureString(sLabel, scaleFont);
				float labelX = scaleX + ticSpacing * ticIndex - labelSize.Width / 2f;
				float labelY = scaleY - labelSize.Height;
				gaugeGraphics.DrawString(sLabel, scaleFont, scaleBrush, labelX, labelY);
				Pen ticPen = new Pen(scaleBrush);
				float ticX = scaleX + ticSpacing * ticIndex;
				gaugeGraphics.DrawLine(ticPen, ticX, scaleY, ticX, scaleY + scaleHeight);
				ticIndex += 1f;
				ticValue += ticDelta;
			}
			GraphicsPath pointerPath = new GraphicsPath();
			// The pointer position is the value's share of the min-to-max span.
			float pointerX = (float)((double)scaleX + (double)scaleWidth * ((actualValue - minValue) / (maxValue - minValue)));
			float pointerY = scaleY;
			pointerPath.AddLine(pointerX, pointerY, pointerX + 4f, pointerY + 12f);
			pointerPath.AddLine(pointerX + 4f, pointerY + 12f, pointerX - 4f, pointerY + 12f);
			gaugeGraphics.FillPath(needleBrush, pointerPath);
			// The value is printed with two decimals, centered in the display and 4 pixels above
			// its bottom edge. In this gauge the pointer and the value keep the needle color and
			// black even in alarm; only the band uses the alarm color.
			string sValue = string.Format("{0:F2}", actualValue);
			SizeF valueSize = gaugeGraphics.MeasureString(sValue, scaleFont);
			float valueX = (float)((gaugeImage.Width - displayImage.Width) / 2 + displayImage.Width / 2) - valueSize.Width / 2f;
			float valueY = (float)((gaugeImage.Height - displayImage.Height) / 2 - 4 + displayImage.Height) - valueSize.Height;
			Brush valueBrush = new SolidBrush(Color.Black);
			gaugeGraphics.DrawString(sValue, scaleFont, valueBrush, valueX, valueY);
			int panelWidth = 162;
			int panelHeight = 145;
			Image panelImage = new Bitmap(panelWidth, panelHeight);
			Graphics panelGraphics = Graphics.FromImage(panelImage);
			panelGraphics.FillRectangle(new SolidBrush(Color.White), 0, 0, panelImage.Width, panelImage.Height);
			int imageWidth = gaugeImage.Width;
			int imageHeight = gaugeImage.Height;
			// The gauge is centered horizontally, 6 pixels from the top, and the title box starts
			// just below it.
			int imageX = (panelWidth - imageWidth) / 2;
			int imageY = 6;
			panelGraphics.DrawImage(gaugeImage, imageX, imageY, imageWidth, imageHeight);
			StringFormat titleFormat = new StringFormat();
			titleFormat.Alignment = StringAlignment.Center;
			RectangleF titleRect;
			titleRect = new RectangleF(0f, (float)(gaugeImage.Height + 6), (float)(panelImage.Width - 6), (float)(panelImage.Height - gaugeImage.Height));
			if (!this.m_sTitle.Contains("\r\n(x") && this.m_fScalingUnit != 1.0)
			{
				this.m_sTitle = string.Concat(new object[]
				{
					this.m_sTitle,
					"\r\n(x",
					this.m_fScalingUnit,
					")"
				});
			}
			panelGraphics.DrawString(this.m_sTitle, titleFont, textBrush, titleRect, titleFormat);
			this.DrawFramedImage(panelImage);
			panelImage.Dispose();
			panelImage = null;
			titleFont.Dispose();
			titleFont = null;
			scaleFont.Dispose();
			scaleFont = null;
			panelGraphics.Dispose();
			panelGraphics = null;
			gaugeGraphics.Dispose();
			gaugeGraphics = null;
			displayGraphics.Dispose();
			displayGraphics = null;
			gaugeImage.Dispose();
			gaugeImage = null;
			displayImage.Dispose();
			displayImage = null;
			alarmBrush.Dispose();
			textBrush.Dispose();
			needleBrush.Dispose();
			scaleBrush.Dispose();
			alarmBrush = null;
			textBrush = null;
			needleBrush = null;
			scaleBrush = null;
		}

		/// <summary>
		/// Shows the value as text inside the numericBg display on a gauge background, in one of
		/// two styles. With bLCD set it uses a 30-point bold face from the embedded font resource,
		/// prints the raw scaled value and aligns it right. Otherwise it uses a regular face at 1.2
		/// times the text size, formats the value with the configured decimals and an optional
		/// dollar sign, and centers it. The text is drawn on the display bitmap before that bitmap
		/// is copied into the gauge, and the panel layout matches the linear gauge.
		/// </summary>
		private unsafe void RenderNumLCDGauage(bool bLCD)
		{
			Font titleFont = new Font("Microsoft Sans Serif", 10f);
			Brush valueBrush = new SolidBrush(this.m_colorNeedle);
			Brush alarmBrush = new SolidBrush(this.m_colorAlarmBand);
			Brush textBrush = new SolidBrush(this.m_colorText);
			PrivateFontCollection fontCollection = new PrivateFontCollection();
			// The font bytes are copied to unmanaged memory that stays valid until the collection
			// is disposed.
			byte[] fontData = Resource1.DS_DIGIB;
			IntPtr pFontData = Marshal.AllocCoTaskMem(fontData.Length);
			Marshal.Copy(fontData, 0, pFontData, fontData.Length);
			fontCollection.AddMemoryFont(pFontData, fontData.Length);
			FontFamily lcdFamily = fontCollection.Families[0];
			Font valueFont;
			if (bLCD)
			{
				valueFont = new Font(lcdFamily, 30f, FontStyle.Bold);
			}
			else
			{
				valueFont = new Font("Microsoft Sans Serif", (float)this.m_nTextSize * 1.2f, FontStyle.Regular);
			}
			object resource = null;
			if (this.m_sBackgroundImageFilename.Length <= 0)
			{
				resource = Resource1.ResourceManager.GetObject("numeric_1", Resource1.Culture);
			}
			else
			{
				string sResourceName = this.m_sBackgroundImageFilename.ToLower().Replace(".jpg", "");
				resource = Resource1.ResourceManager.GetObject(sResourceName, Resource1.Culture);
				if (resource == null)
				{
					resource = Resource1.ResourceManager.GetObject("numeric_1", Resource1.Culture);
				}
			}
			Image gaugeImage = (Bitmap)resource;
			Graphics gaugeGraphics = Graphics.FromImage(gaugeImage);
			resource = Resource1.ResourceManager.GetObject("numericBg", Resource1.Culture);
			Image displayImage = (Bitmap)resource;
			Graphics displayGraphics = Graphics.FromImage(displayImage);
			string sValue = "88888888";
			if (bLCD)
			{
				sValue = string.Format("{0}", this.m_fActualValue);
			}
			else
			{
				// The format string is built at run time, so 2 decimals gives "{0:F2}". Then
				// 3.14159 shows as 3.14, or as $3.14 with the currency flag on.
				sValue = string.Format("{0:F" + this.m_nDecimals.ToString() + "}", this.m_fActualValue);
				if (this.m_bShowCurrency)
				{
					sValue = "$" + sValue;
				}
			}
			SizeF valueSize = displayGraphics.MeasureString(sValue, valueFont);
			float valueY = ((float)displayImage.Height - valueSize.Height) / 2f;
			float valueX;
			if (bLCD)
			{
				// LCD text is flush with the display's right edge and text mode is centered; both
				// are centered vertically.
				valueX = (float)displayImage.Width - valueSize.Width;
			}
			else
			{
				valueX = ((float)displayImage.Width - valueSize.Width) / 2f;
			}
			if (this.m_bAlarmEnable && this.m_fActualValue >= this.m_fAlarmValue)
			{
				displayGraphics.DrawString(sValue, valueFont, alarmBrush, valueX, valueY);
			}
			else
			{
				displayGraphics.DrawString(sValue, valueFont, valueBrush, valueX, valueY);
			}
			gaugeGraphics.DrawImage(displayImage, (gaugeImage.Width - displayImage.Width) / 2, (gaugeImage.Height - displayImage.Height) / 2 - 3, displayImage.Width, displayImage.Height);
			int panelWidth = 162;
			int panelHeight = 145;
			Image panelImage = new Bitmap(panelWidth, panelHeight);
			Graphics panelGraphics = Graphics.FromImage(panelImage);
			panelGraphics.FillRectangle(new SolidBrush(Color.White), 0, 0, panelImage.Width, panelImage.Height);
			int imageWidth = gaugeImage.Width;
			int imageHeight = gaugeImage.Height;
			int imageX = (panelWidth - imageWidth) / 2;
			int imageY = 6;
			panelGraphics.DrawImage(gaugeImage, imageX, imageY, imageWidth, imageHeight);
			StringFormat titleFormat = new StringFormat();
			titleFormat.Alignment = StringAlignment.Center;
			RectangleF titleRect;
			titleRect = new RectangleF(0f, (float)(gaugeImage.Height + 6), (float)(panelImage.Width - 6), (float)(panelImage.Height - gaugeImage.Height));
			// Same one-time scaling note as the dial.
			if (!this.m_sTitle.Contains("\r\n(x") && this.m_fScalingUnit != 1.0)
			{
				this.m_sTitle = string.Concat(new object[]
				{
					this.m_sTitle,
					"\r\n(x",
					this.m_fScalingUnit,
					")"
				});
			}
			panelGraphics.DrawString(this.m_sTitle, titleFont, textBrush, titleRect, titleFormat);
			this.DrawFramedImage(panelImage);
			panelImage.Dispose();
			panelImage = null;
			titleFont.Dispose();
			titleFont = null;
			valueFont.Dispose();
			valueFont = null;
			lcdFamily.Dispose();
			lcdFamily = null;
			fontCollection.Dispose();
			fontCollection = null;
			Marshal.FreeCoTaskMem(pFontData);
			panelGraphics.Dispose();
			panelGraphics = null;
			gaugeGraphics.Dispose();
			gaugeGraphics = null;
			displayGraphics.Dispose();
			displayGraphics = null;
			gaugeImage.Dispose();
			gaugeImage = null;
			displayImage.Dispose();
			displayImage = null;
			alarmBrush.Dispose();
			textBrush.Dispose();
			valueBrush.Dispose();
			alarmBrush = null;
			textBrush = null;
			valueBrush = null;
		}

		/// <summary>
		/// Draws a vertical thermometer framed in a 162 by 260 panel. A tube image is clipped away
		/// below the value's level so that the mercury image shows there. It adds a label column on
		/// the left, the value above the tube and an optional alarm marker. Both tube images are
		/// the resource bitmaps stretched to 1.4 times their height.
		/// </summary>
		private void RenderThermometerImg()
		{
			int ticCount = (int)((this.m_fMaxValue - this.m_fMinValue) / this.m_fTicDelta);
			double maxValue = this.m_fMaxValue;
			double minValue = this.m_fMinValue;
			double ticDelta = this.m_fTicDelta;
			double actualValue = this.m_fActualValue;
			// The tick count is raised until count times delta reaches the value, and max follows
			// it: min 0, delta 10 and max 50 with a value of 73 give 8 ticks and max 80.
			while (actualValue > ticDelta * (double)ticCount)
			{
				ticCount++;
				maxValue = ticDelta * (double)ticCount;
			}
			double enlargeFactor = 1.4;
			Image tubeImage = this.EnlargeImageHeight(Resource1.thermo_bgTop, enlargeFactor);
			Image mercuryImage = this.EnlargeImageHeight(Resource1.thermo_bgBottom, enlargeFactor);
			Brush valueBrush;
			if (this.m_bAlarmEnable && this.m_fActualValue >= this.m_fAlarmValue)
			{
				valueBrush = new SolidBrush(this.m_colorAlarmBand);
				mercuryImage = this.EnlargeImageHeight(Resource1.thermo_alarm, enlargeFactor);
			}
			else
			{
				valueBrush = new SolidBrush(this.m_colorNeedle);
				mercuryImage = this.EnlargeImageHeight(Resource1.thermo_bgBottom, enlargeFactor);
			}
			Brush scaleBrush = new SolidBrush(this.m_colorText);
			Font scaleFont = new Font("Microsoft Sans Serif", 8f);
			float topMargin = 15f;
			float bottomMargin = 15f;
			float totalHeight = (float)tubeImage.Height + topMargin + bottomMargin;
			float labelWidth = 0f;
			Image measureImage = new Bitmap(200, 200);
			Graphics measureGraphics = Graphics.FromImage(measureImage);
			string sMaxLabel = string.Format("{0}", maxValue);
			SizeF maxLabelSize = measureGraphics.MeasureString(sMaxLabel, scaleFont);
			labelWidth = maxLabelSize.Width;
			measureGraphics.Dispose();
			measureGraphics = null;
			measureImage.Dispose();
			measureImage = null;
			float scaleX = labelWidth;
			float baseY = totalHeight - bottomMargin;
			// The spacing divides the tube's pixel height by the tick count in integer arithmetic,
			// so it is a whole number of pixels: a 280-pixel tube with 8 ticks gives 35.
			float ticSpacing = tubeImage.Height / ticCount;
			float tubeOffset = -10f;
			Image thermoImage = new Bitmap((int)labelWidth + (int)tubeOffset + tubeImage.Width, (int)totalHeight);
			Graphics thermoGraphics = Graphics.FromImage(thermoImage);
			float ticIndex = 0f;
			float drawX = scaleX + tubeOffset;
			float drawY = topMargin;
			thermoGraphics.DrawImage(mercuryImage, (int)drawX, (int)(drawY + 5f), mercuryImage.Width, mercuryImage.Height);
			// The level counts up from the base at spacing-over-delta pixels per unit. With a
			// 280-pixel tube and 15-pixel margins the base is at 295, so a value of 73 at 35
			// pixels per 10 units gives 295 minus 255.5, which is 39.5. The clip then keeps only
			// the tube part above that line.
			double levelY = (double)baseY - (actualValue - minValue) * ((double)ticSpacing / ticDelta);
			Rectangle clip = new Rectangle((int)drawX, 0, tubeImage.Width, (int)levelY);
			thermoGraphics.SetClip(clip);
			thermoGraphics.DrawImage(tubeImage, (int)drawX, (int)(drawY + 5f), tubeImage.Width, tubeImage.Height);
			thermoGraphics.ResetClip();
			// Labels run from min to the configured max, not the raised one, so a raised scale
			// shows no labels above the configured max.
			for (double ticValue = minValue; ticValue <= this.m_fMaxValue; ticValue += ticDelta)
			{
				string sLabel = string.Format("{0}", ticValue);
				SizeF labelSize = thermoGraphics.MeasureString(sLabel, scaleFont);
				drawX = scaleX - labelSize.Width;
				drawY = baseY - ticSpacing * ticIndex;
				thermoGraphics.DrawString(sLabel, scaleFont, scaleBrush, drawX, drawY - labelSize.Height / 2f);
				ticIndex += 1f;
			}
			string sValue = string.Format("{0}", actualValue);
			Font valueFont = new Font("Microsoft Sans Serif", 8f, FontStyle.Regular);
			SizeF valueSize = thermoGraphics.MeasureString(sValue, valueFont);
			RectangleF valueRect;
			// The value is centered over the mercury image inside the top margin, in the needle
			// color, or in the alarm color when the alarm test holds.
			valueRect = new RectangleF(scaleX + tubeOffset + ((float)mercuryImage.Width - valueSize.Width) / 2f, 0f, (float)tubeImage.Width, topMargin);
			thermoGraphics.DrawString(sValue, valueFont, valueBrush, valueRect);
			// The brown marker is a small triangle pointing left at the alarm level, placed at the
			// label column's edge plus half the tube width. An alarm value below 0 draws no
			// marker.
			if (this.m_bAlarmEnable && this.m_fAlarmValue >= 0.0)
			{
				float alarmY = (float)((double)baseY - (this.m_fAlarmValue - minValue) * ((double)ticSpacing / ticDelta));
				GraphicsPath markerPath = new GraphicsPath();
				float markerX = scaleX + (float)(tubeImage.Width / 2);
				markerPath.AddLine(markerX, alarmY, markerX + 10f, alarmY - 5f);
				markerPath.AddLine(markerX + 10f, alarmY - 5f, markerX + 10f, alarmY + 5f);
				Brush markerBrush = new SolidBrush(Color.Brown);
				thermoGraphics.FillPath(markerBrush, markerPath);
			}
			int panelWidth = 162;
			int panelHeight = 260;
			Image panelImage = new Bitmap(panelWidth, panelHeight);
			Graphics panelGraphics = Graphics.FromImage(panelImage);
			panelGraphics.FillRectangle(new SolidBrush(Color.White), 0, 0, panelImage.Width, panelImage.Height);
			// The thermometer is centered in the panel using integer division, and the title box
			// starts 5 pixels below it.
			float imageX = (panelWidth - thermoImage.Width) / 2;
			panelGraphics.DrawImage(thermoImage, imageX, 0f, (float)thermoImage.Width, (float)thermoImage.Height);
			Brush titleBrush = new SolidBrush(this.m_colorText);
			Font titleFont = new Font("Microsoft Sans Serif", 8f);
			StringFormat titleFormat = new StringFormat();
			titleFormat.Alignment = StringAlignment.Center;
			Rectangle titleRect;
			titleRect = new Rectangle(3, thermoImage.Height + 5, panelWidth - 3, panelHeight - 3);
			if (!this.m_sTitle.Contains("\r\n(x") && this.m_fScalingUnit != 1.0)
			{
				this.m_sTitle = string.Concat(new object[]
				{
					this.m_sTitle,
					"\r\n(x",
					this.m_fScalingUnit,
					")"
				});
			}
			panelGraphics.DrawString(this.m_sTitle, titleFont, titleBrush, titleRect, titleFormat);
			this.DrawFramedImage(panelImage);
			tubeImage.Dispose();
			tubeImage = null;
			mercuryImage.Dispose();
			mercuryImage = null;
			panelGraphics.Dispose();
			panelGraphics = null;
			thermoGraphics.Dispose();
			thermoGraphics = null;
			thermoImage.Dispose();
			thermoImage = null;
			panelImage.Dispose();
			panelImage = null;
			titleBrush.Dispose();
			titleBrush = null;
			valueBrush.Dispose();
			valueBrush = null;
			titleFont.Dispose();
			titleFont = null;
			scaleFont.Dispose();
			scaleFont = null;
			valueFont.Dispose();
			valueFont = null;
		}

		/// <summary>
		/// Returns a new bitmap with the same width and the height multiplied and truncated, so 200
		/// pixels at 1.4 gives 280. The source image is neither changed nor disposed.
		/// </summary>
		private Bitmap EnlargeImageHeight(Image image, double enlargeFactor)
		{
			Size size = new Size(image.Width, (int)((double)image.Height * enlargeFactor));
			return new Bitmap(image, size);
		}

		/// <summary>
		/// Draws a vertical 38 by 260 bar filled from the base up to the value, with a label
		/// column, an optional alarm marker and the value above the bar, framed in a 162 by 360
		/// panel. The tick count grows to cover the value, but max is left alone. The background
		/// image has no fallback: a name that matches no resource leaves the image null. When this
		/// runs through RenderImg, the failed draw becomes the error panel.
		/// </summary>
		private void RenderColorBarImg()
		{
			int ticCount = (int)((this.m_fMaxValue - this.m_fMinValue) / this.m_fTicDelta);
			double minValue = this.m_fMinValue;
			double ticDelta = this.m_fTicDelta;
			double actualValue = this.m_fActualValue;
			while (actualValue > ticDelta * (double)ticCount)
			{
				ticCount++;
			}
			object resource = null;
			if (this.m_sBackgroundImageFilename == null || this.m_sBackgroundImageFilename.Length <= 0)
			{
				resource = Resource1.ResourceManager.GetObject("colorbar_1", Resource1.Culture);
			}
			else
			{
				// ".jpg" and ".bmp" are stripped after lower-casing, so "ColorBar_3.BMP" looks up
				// colorbar_3.
				string sResourceName = this.m_sBackgroundImageFilename.ToLower().Replace(".jpg", "").Replace(".bmp", "");
				resource = Resource1.ResourceManager.GetObject(sResourceName, Resource1.Culture);
			}
			Image barImage = (Bitmap)resource;
			resource = null;
			Brush valueBrush = new SolidBrush(this.m_colorNeedle);
			float barHeight = 260f;
			float barWidth = 38f;
			Brush scaleBrush = new SolidBrush(Color.Gray);
			Font scaleFont = new Font("Microsoft Sans Serif", 8f);
			float topMargin = 15f;
			float bottomMargin = 15f;
			float totalHeight = barHeight + topMargin + bottomMargin;
			float labelWidth = 0f;
			float labelHeight = 0f;
			// The label width is measured only when the scale is on, using the highest tick at or
			// below max: max 47 by 5 gives 45. With the scale off the bar starts at the left edge;
			// the label loop still runs, but its text falls left of the image.
			if (this.m_bEnableScale)
			{
				Image measureImage = new Bitmap(200, 200);
				Graphics measureGraphics = Graphics.FromImage(measureImage);
				double topTic = this.m_fMaxValue - this.m_fMaxValue % ticDelta;
				string sMaxLabel = string.Format("{0}", topTic);
				SizeF maxLabelSize = measureGraphics.MeasureString(sMaxLabel, scaleFont);
				labelWidth = maxLabelSize.Width;
				labelHeight = maxLabelSize.Height;
				measureGraphics.Dispose();
				measureGraphics = null;
				measureImage.Dispose();
				measureImage = null;
			}
			float scaleX = labelWidth;
			float baseY = totalHeight - bottomMargin;
			// The spacing here uses the fixed 260-pixel bar, so 10 ticks give 26 pixels per tick.
			float ticSpacing = barHeight / (float)ticCount;
			float spacer = 3f;
			Image scaleImage = new Bitmap((int)labelWidth + (int)(spacer + barWidth + 20f), (int)totalHeight);
			Graphics scaleGraphics = Graphics.FromImage(scaleImage);
			float ticIndex = 0f;
			float drawX = scaleX + spacer;
			float drawY = topMargin;
			// The bar image is drawn with its top at the level and clipped to the strip between
			// the level and the base, so a higher value shows more of the image's upper part. With
			// the base at 275, 26 pixels per 5 units and a value of 25, the level is 275 minus
			// 130, which is 145.
			double levelY = (double)baseY - (actualValue - minValue) * ((double)ticSpacing / ticDelta);
			Rectangle clip = new Rectangle((int)(drawX + spacer), (int)levelY, (int)barWidth, (int)((double)baseY - levelY));
			scaleGraphics.SetClip(clip);
			scaleGraphics.DrawImage(barImage, (float)((int)(drawX + spacer)), (float)((int)levelY), barWidth, barHeight);
			scaleGraphics.ResetClip();
			float lastLabelWidth = 0f;
			for (double ticValue = minValue; ticValue <= this.m_fMaxValue; ticValue += ticDelta)
			{
				string sLabel = string.Format("{0}", ticValue);
				SizeF labelSize = scaleGraphics.MeasureString(sLabel, scaleFont);
				drawX = scaleX - labelSize.Width;
				drawY = baseY - ticSpacing * ticIndex;
				labelHeight = labelSize.Height;
				lastLabelWidth = labelSize.Width;
				scaleGraphics.DrawString(sLabel, scaleFont, scaleBrush, drawX, drawY - labelHeight / 2f);
				ticIndex += 1f;
			}
			// The marker sits at the alarm level beside the bar, in the alarm color.
			if (this.m_bAlarmEnable && this.m_fAlarmValue >= 0.0)
			{
				float alarmY = (float)((double)baseY - (this.m_fAlarmValue - minValue) * ((double)ticSpacing / ticDelta));
				GraphicsPath markerPath = new GraphicsPath();
				float markerX = scaleX + barWidth;
				markerPath.AddLine(markerX, alarmY, markerX + 10f, alarmY - 5f);
				markerPath.AddLine(markerX + 10f, alarmY - 5f, markerX + 10f, alarmY + 5f);
				Brush markerBrush = new SolidBrush(this.m_colorAlarmBand);
				scaleGraphics.FillPath(markerBrush, markerPath);
			}
			int panelWidth = 162;
			int panelHeight = 360;
			Image panelImage = new Bitmap(panelWidth, panelHeight);
			Graphics panelGraphics = Graphics.FromImage(panelImage);
			panelGraphics.FillRectangle(new SolidBrush(Color.White), 0, 0, panelImage.Width, panelImage.Height);
			float imageX = (panelWidth - scaleImage.Width) / 2;
			panelGraphics.DrawImage(scaleImage, imageX, 0f, (float)scaleImage.Width, (float)scaleImage.Height);
			Brush titleBrush = new SolidBrush(this.m_colorText);
			Font titleFont = new Font("Microsoft Sans Serif", 8f);
			StringFormat titleFormat = new StringFormat();
			titleFormat.Alignment = StringAlignment.Center;
			Rectangle titleRect;
			titleRect = new Rectangle(3, scaleImage.Height + 5, panelWidth - 3, panelHeight - 2);
			if (!this.m_sTitle.Contains("\r\n(x") && this.m_fScalingUnit != 1.0)
			{
				this.m_sTitle = string.Concat(new object[]
				{
					this.m_sTitle,
					"\r\n(x",
					this.m_fScalingUnit,
					")"
				});
			}
			panelGraphics.DrawString(this.m_sTitle, titleFont, titleBrush, titleRect, titleFormat);
			string sValue = string.Format("{0}", actualValue);
			Font valueFont = new Font("Microsoft Sans Serif", 8f, FontStyle.Regular);
			SizeF valueSize = panelGraphics.MeasureString(sValue, valueFont);
			float valueWidth = valueSize.Width;
			float valueHeight = valueSize.Height;
			// The value is placed over the bar's center in panel coordinates, using the last
			// label's width as the column width, so that it ends just above the level line.
			float valueX = imageX + lastLabelWidth + spacer + barWidth / 2f - valueWidth / 2f;
			float valueY = (float)(levelY - (double)valueHeight);
			panelGraphics.DrawString(sValue, valueFont, valueBrush, valueX, valueY);
			this.DrawFramedImage(panelImage);
			panelImage.Dispose();
			panelImage = null;
			scaleImage.Dispose();
			panelGraphics.Dispose();
			panelGraphics = null;
		}

		/// <summary>
		/// Draws the group as vertical bars on a chart of the configured size: a title, a legend
		/// placed by the legend position, a value axis on the left with an optional grid, and one
		/// bar per member that has a value. It also builds an image map with one rectangle per
		/// drawn bar. Members are taken in list order, and their colors or images are matched by
		/// the same index. A member without a value still uses its slot, so a gap shows where it
		/// would be.
		/// </summary>
		private void RenderBarChart()
		{
			float margin = 5f;
			// The title and legend fonts use 80 percent of the configured sizes, so the initial
			// 12-point title becomes 9.6 points.
			Font titleFont = new Font("Microsoft Sans Serif", (float)((double)this.m_nTitleFontSize * 0.8), (this.m_nTitleFontBold == 0) ? FontStyle.Regular : FontStyle.Bold);
			Brush titleBrush = new SolidBrush(this.m_colorTitleText);
			Image chartImage = new Bitmap(this.m_nWidth, this.m_nHeight);
			Graphics chartGraphics = Graphics.FromImage(chartImage);
			Brush backgroundBrush = new SolidBrush(this.m_colorBackground);
			chartGraphics.FillRectangle(backgroundBrush, 0, 0, this.m_nWidth, this.m_nHeight);
			SizeF titleSize = chartGraphics.MeasureString(this.m_sTitle, titleFont);
			float legendLineSpacing = 3f;
			Font legendFont = new Font("Microsoft Sans Serif", (float)((double)this.m_nLegendFontSize * 0.8));
			Brush textBrush = new SolidBrush(this.m_colorText);
			float swatchWidth = 20f;
			float swatchHeight = legendFont.GetHeight();
			float legendPadding = 5f;
			float legendWidth = 0f;
			float legendHeight = 0f;
			// The legend size is the widest entry (swatch, name and two paddings) by the sum of
			// the line heights plus 3 pixels per line. Names missing from the map are measured as
			// empty text.
			foreach (string sIndicator in this.m_listGroupIndicators)
			{
				string sName;
				if (this.m_mapIndicatorNames != null && this.m_mapIndicatorNames.ContainsKey(sIndicator))
				{
					sName = this.m_mapIndicatorNames[sIndicator];
				}
				else
				{
					sName = "";
				}
				SizeF nameSize = chartGraphics.MeasureString(sName, legendFont);
				float entryWidth = swatchWidth + legendPadding + nameSize.Width + legendPadding;
				if (legendWidth < entryWidth)
				{
					legendWidth = entryWidth;
				}
				legendHeight += nameSize.Height;
				legendHeight += legendLineSpacing;
			}
			float plotWidth;
			// Positions 2 and 3 stack the legend with the plot, so the plot keeps the full width
			// but loses the legend's height. The other positions put the legend beside the plot,
			// which costs its width plus the padding. Every position subtracts the title height
			// and two margins.
			switch (this.m_nLegendPosition)
			{
			case 2:
			case 3:
				plotWidth = (float)this.m_nWidth;
				break;
			default:
				plotWidth = (float)this.m_nWidth - legendWidth - legendPadding;
				break;
			}
			float plotHeight;
			switch (this.m_nLegendPosition)
			{
			case 2:
			case 3:
				plotHeight = (float)this.m_nHeight - titleSize.Height - margin * 2f - legendHeight;
				break;
			default:
				plotHeight = (float)this.m_nHeight - titleSize.Height - margin * 2f;
				break;
			}
			StringFormat titleFormat = new StringFormat();
			titleFormat.Alignment = StringAlignment.Center;
			RectangleF titleRect = new RectangleF(0f, margin, (float)this.m_nWidth, titleSize.Height);
			chartGraphics.DrawString(this.m_sTitle, titleFont, titleBrush, titleRect, titleFormat);
			// With no members the legend size is 0, and a 0 by 0 bitmap is rejected with an
			// exception, so an empty group renders as the error panel.
			Image legendImage = new Bitmap((int)legendWidth, (int)legendHeight);
			Graphics legendGraphics = Graphics.FromImage(legendImage);
			legendGraphics.FillRectangle(backgroundBrush, 0f, 0f, legendWidth, legendHeight);
			float drawX = 0f;
			float drawY = 0f;
			// Each legend row is a swatch followed by the member's name, or its ID when no name is
			// mapped. The swatch is an image when images are enabled, or otherwise a solid color
			// parsed as a Win32 hex value. A missing color entry uses "0", and a missing image
			// entry uses colorBar_1.
			for (int i = 0; i < this.m_listGroupIndicators.Count; i++)
			{
				string sIndicator = this.m_listGroupIndicators[i];
				string sColor = "";
				if (this.m_listGroupIndicatorsValueColors != null && this.m_listGroupIndicatorsValueColors.Count > i)
				{
					sColor = this.m_listGroupIndicatorsValueColors[i];
				}
				else
				{
					sColor = "0";
				}
				string sImage = "";
				if (this.m_listGroupIndicatorsValueImgs != null && this.m_listGroupIndicatorsValueImgs.Count > i)
				{
					sImage = this.m_listGroupIndicatorsValueImgs[i];
				}
				else
				{
					sImage = "colorBar_1";
				}
				if (this.m_bUserBarImage)
				{
					object resource = null;
					if (sImage.Length <= 0)
					{
						resource = Resource1.ResourceManager.GetObject("colorBar_1", Resource1.Culture);
					}
					else
					{
						string sResourceName = sImage.ToLower().Replace(".jpg", "");
						resource = Resource1.ResourceManager.GetObject(sResourceName, Resource1.Culture);
					}
					Image swatchImage = (Bitmap)resource;
					legendGraphics.DrawImage(swatchImage, drawX, drawY, swatchWidth, swatchHeight);
				}
				else
				{
					if (sColor == null || sColor.Length <= 0)
					{
						sColor = "0";
					}
					int colorValue = int.Parse(sColor, NumberStyles.HexNumber);
					Color color = ColorTranslator.FromWin32(colorValue);
					Brush swatchBrush = new SolidBrush(color);
					legendGraphics.FillRectangle(swatchBrush, drawX, drawY, swatchWidth, swatchHeight);
				}
				drawX += swatchWidth + legendPadding;
				string sName;
				if (this.m_mapIndicatorNames != null && this.m_mapIndicatorNames.ContainsKey(sIndicator))
				{
					sName = this.m_mapIndicatorNames[sIndicator];
				}
				else
				{
					sName = sIndicator;
				}
				legendGraphics.DrawString(sName, legendFont, textBrush, drawX, drawY);
				drawX = 0f;
				drawY += swatchHeight + margin;
			}
			float legendX = 0f;
			float legendY = 0f;
			float plotX = 0f;
			float plotY = 0f;
			float frameLeft = 0f;
			float frameTop = 0f;
			// The frame offsets come from the top-left frame piece, because DrawFramedImage later
			// places the chart at that offset. Image-map coordinates add them so the areas match
			// the final framed image.
			if (this.m_bitmapFrameTopLeft != null)
			{
				frameLeft += (float)this.m_bitmapFrameTopLeft.Width;
				frameTop += (float)this.m_bitmapFrameTopLeft.Height;
			}
			// Each case places the legend and the plot origin, then pulls the legend back inside
			// the chart's width and height, moving it to the padding or the top edge if it would
			// start before 0. Case 2 centers the legend under the title with the plot below it,
			// case 3 centers it below the plot, case 1 puts it right of the plot, and the default
			// puts it on the left with the plot after it.
			switch (this.m_nLegendPosition)
			{
			case 2:
				legendY += 2f * margin + titleSize.Height;
				legendX = ((float)this.m_nWidth - legendWidth) / 2f;
				if (legendX + legendWidth > (float)this.m_nWidth)
				{
					legendX = (float)this.m_nWidth - legendWidth;
				}
				if (legendX < 0f)
				{
					legendX = legendPadding;
				}
				if (legendY + legendHeight > (float)this.m_nHeight)
				{
					legendY = (float)this.m_nHeight - legendHeight;
				}
				if (legendY < 0f)
				{
					legendY = 0f;
				}
				plotX = 0f;
				plotY = legendY + legendHeight + margin;
				break;
			case 3:
				legendX = ((float)this.m_nWidth - legendWidth) / 2f;
				legendY = margin + titleSize.Height + margin + plotHeight + margin;
				if (legendX + legendWidth > (float)this.m_nWidth)
				{
					legendX = (float)this.m_nWidth - legendWidth;
				}
				if (legendX < 0f)
				{
					legendX = legendPadding;
				}
				if (legendY + legendHeight > (float)this.m_nHeight)
				{
					legendY = (float)this.m_nHeight - legendHeight;
				}
				if (legendY < 0f)
				{
					legendY = 0f;
				}
				plotX = 0f;
				plotY = margin + titleSize.Height + margin;
				break;
			case 1:
				legendX = plotWidth + legendPadding;
				legendY = 2f * margin + titleSize.Height;
				if (legendX + legendWidth > (float)this.m_nWidth)
				{
					legendX = (float)this.m_nWidth - legendWidth;
				}
				if (legendX < 0f)
				{
					legendX = legendPadding;
				}
				if (legendY + legendHeight > (float)this.m_nHeight)
				{
					legendY = (float)this.m_nHeight - legendHeight;
				}
				if (legendY < 0f)
				{
					legendY = 0f;
				}
				plotX = 0f;
				plotY = margin + titleSize.Height + margin;
				break;
			default:
				legendX = legendPadding;
				legendY = 2f * margin + titleSize.Height;
				if (legendX + legendWidth > (float)this.m_nWidth)
				{
					legendX = (float)this.m_nWidth - legendWidth;
				}
				if (legendX < 0f)
				{
					legendX = legendPadding;
				}
				if (legendY + legendHeight > (float)this.m_nHeight)
				{
					legendY = (float)this.m_nHeight - legendHeight;
				}
				if (legendY < 0f)
				{
					legendY = 0f;
				}
				plotX = legendX + legendWidth + legendPadding;
				plotY = margin + titleSize.Height + margin;
				break;
			}
			chartGraphics.DrawImage(legendImage, legendX, legendY);
			// The float plot size is truncated to whole pixels for the bitmap.
			Image plotImage = new Bitmap((int)plotWidth, (int)plotHeight);
			Graphics plotGraphics = Graphics.FromImage(plotImage);
			Font axisFont = new Font("Microsoft Sans Serif", 8f);
			plotGraphics.FillRectangle(backgroundBrush, 0f, 0f, plotWidth, plotHeight);
			float axisLabelWidth = 0f;
			SizeF axisLabelSize;
			axisLabelSize = default(SizeF);
			// The axis label width is that of the widest tick label from min to max. The label
			// height used afterwards is that of the last label measured; all labels share one
			// font.
			double ticValue = this.m_fMinValue;
			while (ticValue <= this.m_fMaxValue)
			{
				string sLabel = string.Format("{0}", ticValue);
				axisLabelSize = plotGraphics.MeasureString(sLabel, axisFont);
				if (axisLabelWidth < axisLabelSize.Width)
				{
					axisLabelWidth = axisLabelSize.Width;
				}
				ticValue += this.m_fTicDelta;
			}
			// The axis loses two label heights, and the tick count includes both ends. For 0 to 50
			// by 5 that is 11 ticks, so a 200-pixel plot with 13-pixel labels has a 174-pixel axis
			// and about 15.8 pixels per tick. The origin sits half a label above the axis bottom,
			// just right of the label column.
			float axisHeight = plotHeight - 2f * axisLabelSize.Height;
			int ticCount = (int)((this.m_fMaxValue - this.m_fMinValue) / this.m_fTicDelta) + 1;
			float ticSpacing = axisHeight / (float)ticCount;
			Pen axisPen = new Pen(textBrush);
			PointF origin;
			origin = default(PointF);
			PointF axisTop;
			axisTop = default(PointF);
			PointF axisRight;
			axisRight = default(PointF);
			origin.X = axisLabelWidth + 1f;
			origin.Y = axisHeight - axisLabelSize.Height / 2f;
			axisTop.X = origin.X;
			axisTop.Y = 0f;
			axisRight.X = plotWidth;
			axisRight.Y = origin.Y;
			plotGraphics.DrawLine(axisPen, origin, axisTop);
			plotGraphics.DrawLine(axisPen, origin, axisRight);
			drawX = 0f;
			drawY = origin.Y;
			StringFormat axisFormat = new StringFormat();
			axisFormat.Alignment = StringAlignment.Far;
			Color gridColor = ColorTranslator.FromHtml("#CECECE");
			Brush gridBrush = new SolidBrush(gridColor);
			Pen gridPen = new Pen(gridBrush);
			ticValue = this.m_fMinValue;
			// Labels are right-aligned in the label column and step up one spacing per tick. Grid
			// lines cross the plot at every tick except min, which lies on the x axis.
			while (ticValue <= this.m_fMaxValue)
			{
				string sLabel = string.Format("{0}", ticValue);
				RectangleF labelRect = new RectangleF(drawX, drawY - axisLabelSize.Height / 2f, axisLabelWidth, axisLabelSize.Height);
				plotGraphics.DrawString(sLabel, axisFont, textBrush, labelRect, axisFormat);
				if (this.m_bBarGridOn && ticValue != this.m_fMinValue)
				{
					PointF gridStart = new PointF(origin.X, drawY);
					PointF gridEnd = new PointF(axisRight.X, drawY);
					plotGraphics.DrawLine(gridPen, gridStart, gridEnd);
				}
				drawY -= ticSpacing;
				ticValue += this.m_fTicDelta;
			}
			// This is pixels per unit: 15.8 pixels per 5 units is about 3.16, so a value of 25
			// gives a bar about 79 pixels tall. A bar taller than the origin's height is cut so it
			// reaches the top, and its corners are clamped to the plot.
			float valueScale = (float)((double)ticSpacing / this.m_fTicDelta);
			drawX = origin.X + 3f;
			drawY = origin.Y;
			string sAreas = "";
			for (int j = 0; j < this.m_listGroupIndicators.Count; j++)
			{
				string sIndicator = this.m_listGroupIndicators[j];
				if (sIndicator == null)
				{
					sIndicator = "";
				}
				// Values are parsed with double.Parse in the current culture; a bad value throws,
				// and RenderImg shows the error panel instead of the chart.
				if (this.m_mapIndicatorValues != null && this.m_mapIndicatorValues.ContainsKey(sIndicator))
				{
					string sValue = this.m_mapIndicatorValues[sIndicator];
					double dValue = double.Parse(sValue);
					float barHeight = (float)((dValue - this.m_fMinValue) * (double)valueScale);
					if (barHeight > origin.Y)
					{
						barHeight = origin.Y;
					}
					PointF barTopLeft = new PointF(drawX, drawY - barHeight);
					PointF barBottomRight = new PointF(drawX + (float)this.m_nBarWidth, drawY);
					if (barTopLeft.Y < 0f)
					{
						barTopLeft.Y = 0f;
					}
					if (barBottomRight.Y < 0f)
					{
						barBottomRight.Y = 0f;
					}
					if (barTopLeft.X > plotWidth)
					{
						barTopLeft.X = plotWidth;
					}
					if (barBottomRight.X > plotWidth)
					{
						barBottomRight.X = plotWidth;
					}
					RectangleF barRect = new RectangleF(barTopLeft.X, barTopLeft.Y, (float)this.m_nBarWidth, barHeight);
					// With images enabled, a member that has an image entry gets that image,
					// falling back to colorBar_1 for an empty entry; a resource that is not found
					// draws nothing. Otherwise a member with a color entry is filled with that
					// Win32 color. A member with neither gets no fill but still gets its value
					// label and map area.
					if (this.m_bUserBarImage && this.m_listGroupIndicatorsValueImgs.Count > j)
					{
						object resource = null;
						string sImage = this.m_listGroupIndicatorsValueImgs[j];
						if (sImage == null || sImage.Length <= 0)
						{
							resource = Resource1.ResourceManager.GetObject("colorBar_1", Resource1.Culture);
						}
						else
						{
							string sResourceName = sImage.ToLower().Replace(".jpg", "");
							resource = Resource1.ResourceManager.GetObject(sResourceName, Resource1.Culture);
						}
						if (resource != null)
						{
							Image barImage = (Bitmap)resource;
							plotGraphics.DrawImage(barImage, barRect);
						}
					}
					else if (this.m_listGroupIndicatorsValueColors.Count > j)
					{
						string sColor = this.m_listGroupIndicatorsValueColors[j];
						if (sColor == null || sColor.Length <= 0)
						{
							sColor = "0";
						}
						int colorValue = int.Parse(sColor, NumberStyles.HexNumber);
						Color color = ColorTranslator.FromWin32(colorValue);
						Brush barBrush = new SolidBrush(color);
						plotGraphics.FillRectangle(barBrush, barRect);
					}
					SizeF valueSize = plotGraphics.MeasureString(sValue, axisFont);
					RectangleF valueRect;
					valueRect = default(RectangleF);
					float valueX = barRect.X + barRect.Width / 2f - valueSize.Width / 2f;
					float valueY = barRect.Y - 1f - valueSize.Height;
					valueRect.X = valueX;
					valueRect.Y = valueY;
					valueRect.Width = valueSize.Width;
					valueRect.Height = valueSize.Height;
					plotGraphics.DrawString(sValue, axisFont, textBrush, valueRect);
					// The link follows the dashboard kind: mobile links on mobile pages, desktop
					// links otherwise. The alt text is the mapped description, else the mapped
					// name, else empty. Both are HTML-encoded, and a bar without a link still gets
					// an area so its alt text shows.
					string sClickThru = "";
					string sDescription = null;
					if (this.m_eDashboardType == DashboardPageType.DSPType_MobileDevice)
					{
						if (this.m_mapIndicatorClickThruMobiles != null && this.m_mapIndicatorClickThruMobiles.ContainsKey(sIndicator))
						{
							sClickThru = this.m_mapIndicatorClickThruMobiles[sIndicator];
						}
					}
					else if (this.m_mapIndicatorClickThrus != null && this.m_mapIndicatorClickThrus.ContainsKey(sIndicator))
					{
						sClickThru = this.m_mapIndicatorClickThrus[sIndicator];
					}
					if (this.m_mapIndicatorDescriptions != null && this.m_mapIndicatorDescriptions.ContainsKey(sIndicator))
					{
						sDescription = this.m_mapIndicatorDescriptions[sIndicator];
					}
					if (sDescription == null && this.m_mapIndicatorNames.ContainsKey(sIndicator))
					{
						sDescription = this.m_mapIndicatorNames[sIndicator];
					}
					if (sDescription == null)
					{
						sDescription = "";
					}
					if (sClickThru.Length > 0)
					{
						sAreas += string.Format("\r\n<area shape=\"rect\" coords=\"{0},{1},{2},{3}\" href=\"{4}\" alt=\"{5}\">", new object[]
						{
							barTopLeft.X + plotX + frameLeft,
							barTopLeft.Y + plotY + frameTop,
							barBottomRight.X + plotX + frameLeft,
							barBottomRight.Y + plotY + frameTop,
							System.Net.WebUtility.HtmlEncode(sClickThru),
							System.Net.WebUtility.HtmlEncode(sDescription)
						});
					}
					else
					{
						sAreas += string.Format("\r\n<area shape=\"rect\" coords=\"{0},{1},{2},{3}\" alt=\"{4}\">", new object[]
						{
							barTopLeft.X + plotX + frameLeft,
							barTopLeft.Y + plotY + frameTop,
							barBottomRight.X + plotX + frameLeft,
							barBottomRight.Y + plotY + frameTop,
							System.Net.WebUtility.HtmlEncode(sDescription)
						});
					}
				}
				drawX += (float)(this.m_nBarWidth + this.m_nBarPieSpacer);
			}
			chartGraphics.DrawImage(plotImage, plotX, plotY);
			// The map element takes the indicator ID as its name and is rebuilt from scratch on
			// each render, replacing the previous markup.
			this.m_sClickMapHTML = string.Format("\r\n<map name=\"{0}\">", this.m_sIndicatorID);
			this.m_sClickMapHTML += sAreas;
			this.m_sClickMapHTML += "\r\n</map>";
			this.DrawFramedImage(chartImage);
			chartGraphics.Dispose();
			chartGraphics = null;
			chartImage.Dispose();
			chartImage = null;
		}

		/// <summary>
		/// Draws the group as a pie in which each member's slice covers its share of 360 degrees.
		/// The legend, layout and image map follow the bar chart, except that position 4 replaces
		/// the legend with labels beside the slices. The whole ellipse is first filled with the
		/// needle color, which shows wherever no slice is drawn. With a total of 0 or less, no
		/// slices and no map areas are produced.
		/// </summary>
		private void RenderPieChart()
		{
			float margin = 5f;
			Font titleFont = new Font("Microsoft Sans Serif", (float)((double)this.m_nTitleFontSize * 0.8), (this.m_nTitleFontBold == 0) ? FontStyle.Regular : FontStyle.Bold);
			Brush titleBrush = new SolidBrush(this.m_colorTitleText);
			Image chartImage = new Bitmap(this.m_nWidth, this.m_nHeight);
			Graphics chartGraphics = Graphics.FromImage(chartImage);
			Brush backgroundBrush = new SolidBrush(this.m_colorBackground);
			chartGraphics.FillRectangle(backgroundBrush, 0, 0, this.m_nWidth, this.m_nHeight);
			// The total counts only members present in the value map; a member without a value
			// gets a zero share.
			float total = 0f;
			for (int i = 0; i < this.m_listGroupIndicators.Count; i++)
			{
				string sIndicator = this.m_listGroupIndicators[i];
				if (this.m_mapIndicatorValues.ContainsKey(sIndicator))
				{
					total += float.Parse(this.m_mapIndicatorValues[sIndicator]);
				}
			}
			SortedList<string, string> legendTexts = new SortedList<string, string>();
			for (int i = 0; i < this.m_listGroupIndicators.Count; i++)
			{
				string sIndicator = this.m_listGroupIndicators[i];
				string sLegend;
				if (this.m_mapIndicatorNames != null && this.m_mapIndicatorNames.ContainsKey(sIndicator))
				{
					sLegend = this.m_mapIndicatorNames[sIndicator];
				}
				else
				{
					sLegend = sIndicator;
				}
				float share = 0f;
				float value = 0f;
				if (this.m_mapIndicatorValues.ContainsKey(sIndicator))
				{
					value = float.Parse(this.m_mapIndicatorValues[sIndicator]);
					share = value / total;
				}
				if (this.m_bShowValueInLegend)
				{
					// The legend text adds the share as a percentage with two decimals, so 30 out
					// of 120 shows as "Name (25.00%)". The texts are keyed by member ID, so a
					// member listed twice shares one entry.
					sLegend = string.Format("{0} ({1:0.00%})", sLegend, share);
				}
				legendTexts[sIndicator] = sLegend;
			}
			SizeF titleSize = chartGraphics.MeasureString(this.m_sTitle, titleFont);
			float legendLineSpacing = 3f;
			Font legendFont = new Font("Microsoft Sans Serif", (float)((double)this.m_nLegendFontSize * 0.8));
			Brush textBrush = new SolidBrush(this.m_colorText);
			float swatchWidth = 20f;
			float swatchHeight = legendFont.GetHeight();
			float legendPadding = 5f;
			float legendWidth = 0f;
			float legendHeight = 0f;
			for (int i = 0; i < this.m_listGroupIndicators.Count; i++)
			{
				string sIndicator = this.m_listGroupIndicators[i];
				string sLegend = "";
				if (legendTexts.ContainsKey(sIndicator))
				{
					sLegend = legendTexts[sIndicator];
				}
				SizeF legendSize = chartGraphics.MeasureString(sLegend, legendFont);
				float entryWidth = swatchWidth + legendPadding + legendSize.Width + legendPadding;
				if (legendWidth < entryWidth)
				{
					legendWidth = entryWidth;
				}
				legendHeight += legendSize.Height;
				legendHeight += legendLineSpacing;
			}
			float plotWidth;
			// Position 4 keeps the full width and, unlike 2 and 3, also the full height, because
			// its labels sit inside the plot; the room for them is taken from the pie further
			// down.
			switch (this.m_nLegendPosition)
			{
			case 2:
			case 3:
			case 4:
				plotWidth = (float)this.m_nWidth;
				break;
			default:
				plotWidth = (float)this.m_nWidth - legendWidth - legendPadding;
				break;
			}
			float plotHeight;
			switch (this.m_nLegendPosition)
			{
			case 2:
			case 3:
				plotHeight = (float)this.m_nHeight - titleSize.Height - margin * 2f - legendHeight;
				break;
			default:
				plotHeight = (float)this.m_nHeight - titleSize.Height - margin * 2f;
				break;
			}
			StringFormat titleFormat = new StringFormat();
			titleFormat.Alignment = StringAlignment.Center;
			RectangleF titleRect = new RectangleF(0f, margin, (float)this.m_nWidth, titleSize.Height);
			chartGraphics.DrawString(this.m_sTitle, titleFont, titleBrush, titleRect, titleFormat);
			Image legendImage = new Bitmap((int)legendWidth, (int)legendHeight);
			Graphics legendGraphics = Graphics.FromImage(legendImage);
			if (4 != this.m_nLegendPosition)
			{
				float drawX = 0f;
				float drawY = 0f;
				for (int i = 0; i < this.m_listGroupIndicators.Count; i++)
				{
					string sIndicator = this.m_listGroupIndicators[i];
					string sColor = "";
					if (this.m_listGroupIndicatorsValueColors != null && this.m_listGroupIndicatorsValueColors.Count > i)
					{
						sColor = this.m_listGroupIndicatorsValueColors[i];
					}
					else
					{
						sColor = "0";
					}
					string sImage = "";
					if (this.m_listGroupIndicatorsValueImgs != null && this.m_listGroupIndicatorsValueImgs.Count > i)
					{
						sImage = this.m_listGroupIndicatorsValueImgs[i];
					}
					else
					{
						sImage = "colorBar_1";
					}
					if (this.m_bUserBarImage)
					{
						object resource = null;
						if (sImage.Length <= 0)
						{
							resource = Resource1.ResourceManager.GetObject("colorBar_1", Resource1.Culture);
						}
						else
						{
							string sResourceName = sImage.ToLower().Replace(".jpg", "");
							resource = Resource1.ResourceManager.GetObject(sResourceName, Resource1.Culture);
						}
						Image swatchImage = (Bitmap)resource;
						legendGraphics.DrawImage(swatchImage, drawX, drawY, swatchWidth, swatchHeight);
					}
					else
					{
						if (sColor == null || sColor.Length <= 0)
						{
							sColor = "#000000";
						}
						// Pie colors go through FromHtml, so entries are read as HTML color text
						// such as "#ff0000", whereas the bar chart reads the same lists as Win32
						// hex numbers. An empty entry means black.
						Color color = ColorTranslator.FromHtml(sColor);
						Brush swatchBrush = new SolidBrush(color);
						legendGraphics.FillRectangle(swatchBrush, drawX, drawY, swatchWidth, swatchHeight);
					}
					drawX += swatchWidth + legendPadding;
					string sLegend = "";
					if (legendTexts.ContainsKey(sIndicator))
					{
						sLegend = legendTexts[sIndicator];
					}
					else
					{
						sLegend = sIndicator;
					}
					legendGraphics.DrawString(sLegend, legendFont, textBrush, drawX, drawY);
					drawX = 0f;
					drawY += swatchHeight + margin;
				}
			}
			float legendX = 0f;
			float legendY = 0f;
			float plotX = 0f;
			float plotY = 0f;
			float frameLeft = 0f;
			float frameTop = 0f;
			if (this.m_bitmapFrameTopLeft != null)
			{
				frameLeft += (float)this.m_bitmapFrameTopLeft.Width;
				frameTop += (float)this.m_bitmapFrameTopLeft.Height;
			}
			// These are the same placements as the bar chart, plus case 4, which leaves everything
			// at the origin because no legend image is drawn.
			switch (this.m_nLegendPosition)
			{
			case 2:
				legendY += 2f * margin + titleSize.Height;
				legendX = ((float)this.m_nWidth - legendWidth) / 2f;
				if (legendX + legendWidth > (float)this.m_nWidth)
				{
					legendX = (float)this.m_nWidth - legendWidth;
				}
				if (legendX < 0f)
				{
					legendX = legendPadding;
				}
				if (legendY + legendHeight > (float)this.m_nHeight)
				{
					legendY = (float)this.m_nHeight - legendHeight;
				}
				if (legendY < 0f)
				{
					legendY = 0f;
				}
				plotX = 0f;
				plotY = legendY + legendHeight + margin;
				break;
			case 3:
				legendX = ((float)this.m_nWidth - legendWidth) / 2f;
				legendY = margin + titleSize.Height + margin + plotHeight + margin;
				if (legendX + legendWidth > (float)this.m_nWidth)
				{
					legendX = (float)this.m_nWidth - legendWidth;
				}
				if (legendX < 0f)
				{
					legendX = legendPadding;
				}
				if (legendY + legendHeight > (float)this.m_nHeight)
				{
					legendY = (float)this.m_nHeight - legendHeight;
				}
				if (legendY < 0f)
				{
					legendY = 0f;
				}
				plotX = 0f;
				plotY = margin + titleSize.Height + margin;
				break;
			case 4:
				legendY = 0f;
				legendX = 0f;
				plotX = 0f;
				plotY = 0f;
				break;
			case 1:
				legendX = plotWidth + legendPadding;
				legendY = 2f * margin + titleSize.Height;
				if (legendX + legendWidth > (float)this.m_nWidth)
				{
					legendX = (float)this.m_nWidth - legendWidth;
				}
				if (legendX < 0f)
				{
					legendX = legendPadding;
				}
				if (legendY + legendHeight > (float)this.m_nHeight)
				{
					legendY = (float)this.m_nHeight - legendHeight;
				}
				if (legendY < 0f)
				{
					legendY = 0f;
				}
				plotX = 0f;
				plotY = margin + titleSize.Height + margin;
				break;
			default:
				legendX = legendPadding;
				legendY = 2f * margin + titleSize.Height;
				if (legendX + legendWidth > (float)this.m_nWidth)
				{
					legendX = (float)this.m_nWidth - legendWidth;
				}
				if (legendX < 0f)
				{
					legendX = legendPadding;
				}
				if (legendY + legendHeight > (float)this.m_nHeight)
				{
					legendY = (float)this.m_nHeight - legendHeight;
				}
				if (legendY < 0f)
				{
					legendY = 0f;
				}
				plotX = legendX + legendWidth + legendPadding;
				plotY = margin + titleSize.Height + margin;
				break;
			}
			if (4 != this.m_nLegendPosition)
			{
				chartGraphics.DrawImage(legendImage, legendX, legendY);
			}
			// The ellipse is inset by the frame size on each side inside the plot bitmap. For
			// position 4 it also gives up one legend width on each side and the legend height,
			// split above and below, to make room for the side labels. A size that ends at zero or
			// below becomes 5 pixels, so the arc calls get a positive size.
			float pieX = frameLeft;
			float pieY = frameTop;
			float pieWidth = plotWidth;
			float pieHeight = plotHeight;
			if (4 == this.m_nLegendPosition)
			{
				pieWidth -= legendWidth * 2f;
				pieHeight -= legendHeight;
				pieX += legendWidth;
				pieY += legendHeight / 2f;
			}
			pieWidth -= frameLeft * 2f;
			pieHeight -= frameTop * 2f;
			if (pieWidth <= 0f)
			{
				pieWidth = 5f;
			}
			if (pieHeight <= 0f)
			{
				pieHeight = 5f;
			}
			// Slice angles count counterclockwise from the 3 o'clock direction, and every y
			// subtracts the sine. GDI+ arcs run clockwise, so each arc starts at 360 minus the end
			// angle. A first slice of 25 percent spans 0 to 90 and is drawn as an arc from 270
			// sweeping 90: the top-right quarter.
			float startAngle = 0f;
			float endAngle = 0f;
			float radiusX = pieWidth / 2f;
			float centerX = pieX + radiusX;
			float radiusY = pieHeight / 2f;
			float centerY = pieY + radiusY;
			Image plotImage = new Bitmap((int)plotWidth, (int)plotHeight);
			Graphics plotGraphics = Graphics.FromImage(plotImage);
			GraphicsPath slicePath = new GraphicsPath();
			slicePath.Reset();
			slicePath.AddArc(pieX, pieY, pieWidth, pieHeight, 0f, 360f);
			plotGraphics.SetClip(slicePath);
			Brush pieBrush = new SolidBrush(this.m_colorNeedle);
			plotGraphics.FillRectangle(pieBrush, 0f, 0f, plotWidth, plotHeight);
			plotGraphics.ResetClip();
			string sAreas = "";
			if (total > 0f)
			{
				for (int j = 0; j < this.m_listGroupIndicators.Count; j++)
				{
					float sweepAngle = 0f;
					float value = 0f;
					float share = 0f;
					string sIndicator = this.m_listGroupIndicators[j];
					if (this.m_mapIndicatorValues.ContainsKey(sIndicator))
					{
						value = float.Parse(this.m_mapIndicatorValues[sIndicator]);
						share = value / total;
						sweepAngle = 360f * share;
					}
					endAngle = startAngle + sweepAngle;
					float arcStartAngle = 360f - endAngle;
					float sliceCenterX = centerX;
					float sliceCenterY = centerY;
					float sliceX = pieX;
					float sliceY = pieY;
					float midAngle = startAngle + (endAngle - startAngle) / 2f;
					double midRadians = (double)midAngle * Math.PI / 180.0;
					// The spacer pushes the slice 3 pixels outward along its middle angle, leaving
					// a thin gap between neighbouring slices.
					if (this.m_bPieSliceSpacerOn)
					{
						float spacer = 3f;
						float offsetX = (float)(Math.Cos(midRadians) * (double)spacer);
						float offsetY = (float)(Math.Sin(midRadians) * (double)spacer);
						sliceCenterX += offsetX;
						sliceCenterY -= offsetY;
						sliceX += offsetX;
						sliceY -= offsetY;
					}
					// Each side label starts 3 pixels outside the ellipse at the slice's middle
					// angle, runs a 10-pixel horizontal leader line away from the pie, and puts
					// the text at the line's end. Slices whose middle lies between 90 and 270
					// degrees are labeled on the left, others on the right.
					if (4 == this.m_nLegendPosition)
					{
						string sLabel;
						if (this.m_mapIndicatorNames != null && this.m_mapIndicatorNames.ContainsKey(sIndicator))
						{
							sLabel = this.m_mapIndicatorNames[sIndicator];
						}
						else
						{
							sLabel = sIndicator;
						}
						if (this.m_bShowValueInLegend)
						{
							sLabel = string.Format("{0} ({1:0.00%})", sLabel, share);
						}
						float lineStartX = 0f;
						if (midAngle >= 90f && midAngle <= 270f)
						{
							lineStartX = sliceCenterX + (float)(Math.Cos(midRadians) * (double)radiusX) - 3f;
						}
						else
						{
							lineStartX = sliceCenterX + (float)(Math.Cos(midRadians) * (double)radiusX) + 3f;
						}
						float lineY = sliceCenterY - (float)(Math.Sin(midRadians) * (double)radiusY);
						RectangleF labelRect = default(RectangleF);
						SizeF labelSize = plotGraphics.MeasureString(sLabel, legendFont);
						PointF lineStart = default(PointF);
						PointF lineEnd = default(PointF);
						lineStart.X = lineStartX;
						lineStart.Y = lineY;
						lineEnd.Y = lineY;
						if (midAngle >= 90f && midAngle <= 270f)
						{
							lineEnd.X = lineStartX - 10f;
							labelRect.X = lineEnd.X - labelSize.Width - 2f;
							labelRect.Y = lineEnd.Y - labelSize.Height / 2f;
							labelRect.Width = labelSize.Width;
						}
						else
						{
							lineEnd.X = lineStartX + 10f;
							labelRect.X = lineEnd.X + 2f;
							labelRect.Y = lineEnd.Y - labelSize.Height / 2f;
							labelRect.Width = labelSize.Width;
						}
						Pen linePen = new Pen(textBrush);
						plotGraphics.DrawLine(linePen, lineStart, lineEnd);
						plotGraphics.DrawString(sLabel, legendFont, textBrush, labelRect);
					}
					PointF center = default(PointF);
					center.X = sliceCenterX;
					center.Y = sliceCenterY;
					double startRadians = (double)startAngle * Math.PI / 180.0;
					double endRadians = (double)endAngle * Math.PI / 180.0;
					float startX = (float)((double)sliceCenterX + Math.Cos(startRadians) * (double)radiusX);
					float endX = (float)((double)sliceCenterX + Math.Cos(endRadians) * (double)radiusX);
					float startY = (float)((double)sliceCenterY - Math.Sin(startRadians) * (double)radiusY);
					float endY = (float)((double)sliceCenterY - Math.Sin(endRadians) * (double)radiusY);
					PointF edgePoint = default(PointF);
					edgePoint.X = startX;
					edgePoint.Y = startY;
					// The wedge path is two radii plus the arc and is used as a clip. The fill
					// covers the path's bounding box from FindMinX and the related methods, so
					// only the wedge shows.
					slicePath.Reset();
					slicePath.AddLine(edgePoint, center);
					edgePoint.X = endX;
					edgePoint.Y = endY;
					slicePath.AddLine(center, edgePoint);
					slicePath.AddArc(sliceX, sliceY, pieWidth, pieHeight, arcStartAngle, sweepAngle);
					plotGraphics.SetClip(slicePath);
					float boundsX = this.FindMinX(slicePath);
					float boundsY = this.FindMinY(slicePath);
					float boundsWidth = this.FindMaxX(slicePath) - boundsX;
					float boundsHeight = this.FindMaxY(slicePath) - boundsY;
					// Without an image entry, slices use piebg1 to piebg12 by position, and every
					// slice from the thirteenth on uses piebg1. The image is drawn 10 pixels wider
					// and taller than the bounding box.
					if (this.m_bUserBarImage)
					{
						string sImage = "";
						if (j < this.m_listGroupIndicatorsValueImgs.Count)
						{
							sImage = this.m_listGroupIndicatorsValueImgs[j];
						}
						if (sImage == null || sImage.Length <= 0)
						{
							int imageIndex = j + 1;
							if (imageIndex > 12)
							{
								imageIndex = 1;
							}
							sImage = string.Format("piebg{0}", imageIndex);
						}
						object resource = null;
						string sResourceName = sImage.ToLower().Replace(".jpg", "");
						resource = Resource1.ResourceManager.GetObject(sResourceName, Resource1.Culture);
						Image sliceImage = (Bitmap)resource;
						if (sliceImage != null)
						{
							float overlap = 10f;
							plotGraphics.DrawImage(sliceImage, boundsX, boundsY, boundsWidth + overlap, boundsHeight + overlap);
						}
					}
					else
					{
						string sColor = "";
						if (j < this.m_listGroupIndicatorsValueColors.Count)
						{
							sColor = this.m_listGroupIndicatorsValueColors[j];
						}
						if (sColor == null || sColor.Length <= 0)
						{
							sColor = "#000000";
						}
						Color color = ColorTranslator.FromHtml(sColor);
						Brush sliceBrush = new SolidBrush(color);
						plotGraphics.FillRectangle(sliceBrush, boundsX, boundsY, boundsWidth, boundsHeight);
					}
					plotGraphics.ResetClip();
					// The map polygon goes from the center to the start point, around the arc
					// every 10 degrees, then to the end point, all shifted by the plot position
					// and the frame offset. A 25 percent first slice gets the center, the start
					// point, eight points from 10 to 80 degrees, and the end point.
					string sCoords = "";
					sCoords += string.Format("{0},{1}", center.X + plotX + frameLeft, center.Y + plotY + frameTop);
					sCoords += string.Format(",{0},{1}", startX + plotX + frameLeft, startY + plotY + frameTop);
					for (float angle = startAngle + 10f; angle < endAngle; angle += 10f)
					{
						double radians = (double)angle * Math.PI / 180.0;
						float pointX = (float)((double)sliceCenterX + Math.Cos(radians) * (double)radiusX);
						float pointY = (float)((double)sliceCenterY - Math.Sin(radians) * (double)radiusY);
						sCoords += string.Format(",{0},{1}", pointX + plotX + frameLeft, pointY + plotY + frameTop);
					}
					sCoords += string.Format(",{0},{1}", endX + plotX + frameLeft, endY + plotY + frameTop);
					string sClickThru = "";
					string sDescription = null;
					if (this.m_eDashboardType == DashboardPageType.DSPType_MobileDevice)
					{
						if (this.m_mapIndicatorClickThruMobiles != null && this.m_mapIndicatorClickThruMobiles.ContainsKey(sIndicator))
						{
							sClickThru = this.m_mapIndicatorClickThruMobiles[sIndicator];
						}
					}
					else if (this.m_mapIndicatorClickThrus != null && this.m_mapIndicatorClickThrus.ContainsKey(sIndicator))
					{
						sClickThru = this.m_mapIndicatorClickThrus[sIndicator];
					}
					if (this.m_mapIndicatorDescriptions != null && this.m_mapIndicatorDescriptions.ContainsKey(sIndicator))
					{
						sDescription = this.m_mapIndicatorDescriptions[sIndicator];
					}
					if (sDescription == null && this.m_mapIndicatorNames.ContainsKey(sIndicator))
					{
						sDescription = this.m_mapIndicatorNames[sIndicator];
					}
					if (sDescription == null)
					{
						sDescription = "";
					}
					// The alt text adds the value in parentheses, plus a second line inviting a
					// click when the slice has a link.
					if (sClickThru.Length <= 0)
					{
						sClickThru = "";
						sDescription = string.Format("{0} ({1})", sDescription, value);
					}
					else
					{
						sDescription = string.Format("{0} ({1})\r\nClick to view details", sDescription, value);
					}
					if (sCoords.Length > 0)
					{
						if (sClickThru.Length > 0)
						{
							sAreas += string.Format("\r\n<area shape=\"POLY\" coords=\"{0}\" href=\"{1}\" alt=\"{2}\">", sCoords, System.Net.WebUtility.HtmlEncode(sClickThru), System.Net.WebUtility.HtmlEncode(sDescription));
						}
						else
						{
							sAreas += string.Format("\r\n<area shape=\"POLY\" coords=\"{0}\" alt=\"{1}\">", sCoords, System.Net.WebUtility.HtmlEncode(sDescription));
						}
					}
					// The next slice starts where this one ended, so the shares, in list order, go
					// once around the circle.
					startAngle = endAngle;
				}
			}
			chartGraphics.DrawImage(plotImage, plotX, plotY);
			this.m_sClickMapHTML = string.Format("\r\n<map name=\"{0}\">", this.m_sIndicatorID);
			this.m_sClickMapHTML += sAreas;
			this.m_sClickMapHTML += "\r\n</map>";
			this.DrawFramedImage(chartImage);
			chartGraphics.Dispose();
			chartGraphics = null;
			chartImage.Dispose();
			chartImage = null;
		}

		/// <summary>
		/// Returns the smallest x among the path's points; with the other three methods it gives
		/// the slice's bounding box. The path must hold at least one point. Arcs are stored as
		/// Bézier control points, which can lie outside the curve, so the box can be slightly
		/// larger than the wedge.
		/// </summary>
		private float FindMinX(GraphicsPath path)
		{
			float result = path.PathPoints[0].X;
			foreach (PointF point in path.PathPoints)
			{
				if (point.X < result)
				{
					result = point.X;
				}
			}
			return result;
		}

		/// <summary>
		/// Same scan as FindMinX, for the smallest y.
		/// </summary>
		private float FindMinY(GraphicsPath path)
		{
			float result = path.PathPoints[0].Y;
			foreach (PointF point in path.PathPoints)
			{
				if (point.Y < result)
				{
					result = point.Y;
				}
			}
			return result;
		}

		/// <summary>
		/// Same scan as FindMinX, for the largest x.
		/// </summary>
		private float FindMaxX(GraphicsPath path)
		{
			float result = path.PathPoints[0].X;
			foreach (PointF point in path.PathPoints)
			{
				if (point.X > result)
				{
					result = point.X;
				}
			}
			return result;
		}

		/// <summary>
		/// Same scan as FindMinX, for the largest y.
		/// </summary>
		private float FindMaxY(GraphicsPath path)
		{
			float result = path.PathPoints[0].Y;
			foreach (PointF point in path.PathPoints)
			{
				if (point.Y > result)
				{
					result = point.Y;
				}
			}
			return result;
		}

		/// <summary>
		/// Renders on demand like GetImgBytesStream. The width includes the frame, and 0 means no
		/// image could be produced.
		/// </summary>
		public int GetImgWidth()
		{
			if (this.m_bitmapCanvas != null)
			{
				return this.m_bitmapCanvas.Width;
			}
			this.RenderImg();
			if (this.m_bitmapCanvas != null)
			{
				return this.m_bitmapCanvas.Width;
			}
			return 0;
		}

		/// <summary>
		/// Same on-demand render as GetImgWidth, returning the framed height, or 0 when nothing was
		/// produced.
		/// </summary>
		public int GetImgHeight()
		{
			if (this.m_bitmapCanvas != null)
			{
				return this.m_bitmapCanvas.Height;
			}
			this.RenderImg();
			if (this.m_bitmapCanvas != null)
			{
				return this.m_bitmapCanvas.Height;
			}
			return 0;
		}

		/// <summary>
		/// Overwrites this instance's range, value, colors, alarm and title with fixed numbers,
		/// renders a color bar directly without going through RenderImg, and returns JPEG bytes.
		/// Because RenderImg is skipped, the frame bitmaps exist only if an earlier render loaded
		/// them, and the changed settings remain afterwards. With these numbers the bar is half
		/// full, with the level at 145 as traced in RenderColorBarImg, and the alarm marker for 10
		/// sits 52 pixels above the base.
		/// </summary>
		public byte[] TestRenderImg()
		{
			this.m_fMaxValue = 50.0;
			this.m_fMinValue = 0.0;
			this.m_fTicDelta = 5.0;
			this.m_fActualValue = 25.0;
			this.m_colorText = Color.Gray;
			this.m_colorNeedle = Color.Blue;
			this.m_colorAlarmBand = Color.Red;
			this.m_bAlarmEnable = true;
			this.m_fAlarmValue = 10.0;
			this.m_bEnableScale = true;
			this.m_sTitle = "This is a test";
			this.RenderColorBarImg();
			MemoryStream memoryStream = new MemoryStream();
			this.m_bitmapCanvas.Save(memoryStream, ImageFormat.Jpeg);
			memoryStream.Dispose();
			memoryStream.Close();
			return memoryStream.ToArray();
		}

		/// <summary>
		/// Replaces the canvas with a 310 by 310 white image, fills one 45-degree wedge clipped
		/// from the colorbar_10 resource, adds no frame, and returns the result as JPEG. The wedge
		/// starts at the 9 o'clock point of a 150-pixel circle centered at 155, 155. The arc from
		/// 180 sweeping 45 in GDI+ terms ends at the point computed for 3π/4 radians, so both
		/// straight edges meet the arc.
		/// </summary>
		public byte[] TestRenderPie()
		{
			if (this.m_bitmapCanvas != null)
			{
				this.m_bitmapCanvas.Dispose();
				this.m_bitmapCanvas = null;
			}
			int width = 310;
			int height = 310;
			this.m_bitmapCanvas = new Bitmap(width, height);
			Graphics graphics = Graphics.FromImage(this.m_bitmapCanvas);
			graphics.FillRectangle(new SolidBrush(Color.White), 0, 0, this.m_bitmapCanvas.Width, this.m_bitmapCanvas.Height);
			GraphicsPath slicePath = new GraphicsPath();
			Point center;
			center = default(Point);
			Point arcStart;
			arcStart = default(Point);
			Point arcEnd;
			arcEnd = default(Point);
			int centerX = 155;
			int centerY = 155;
			center.X = centerX;
			center.Y = centerY;
			int radius = 150;
			double angle = 2.356194490192345;
			arcEnd.Y = (int)((float)centerY - (float)radius * Math.Sin(angle));
			arcEnd.X = (int)((float)centerX + (float)radius * Math.Cos(angle));
			angle = Math.PI;
			arcStart.Y = (int)((double)centerY - (double)radius * Math.Sin(angle));
			arcStart.X = (int)((double)centerX + (double)radius * Math.Cos(angle));
			slicePath.AddLine(center, arcStart);
			slicePath.AddArc(5, 5, 300, 300, 180f, 45f);
			slicePath.AddLine(center, arcEnd);
			graphics.SetClip(slicePath);
			Image fillImage = Resource1.colorbar_10;
			graphics.DrawImage(fillImage, 0, 0, width, width);
			MemoryStream memoryStream = new MemoryStream();
			this.m_bitmapCanvas.Save(memoryStream, ImageFormat.Jpeg);
			memoryStream.Dispose();
			memoryStream.Close();
			return memoryStream.ToArray();
		}

		/// <summary>
		/// Decides which click-through link and which link map are used; it is the desktop client
		/// until SetDashboardType is called.
		/// </summary>
		private DashboardPageType m_eDashboardType = DashboardPageType.DSPType_WindowsClient;

		private string m_sRuntimeUniqueID;

		private bool m_bDirty;

		private string m_sIndicatorID;

		private short[] TEXTSIZE = new short[]
		{
			24,
			20,
			16,
			12,
			8
		};

		/// <summary>
		/// Tokens that title and description values use for a line break and for '='; the ClickThru
		/// keys use a different "#MXEQ#" token.
		/// </summary>
		private string szNewLine = "[MXNL]";

		private string szEqual = "[MXEQ]";

		/// <summary>
		/// The framed image that every getter reads. RenderImg, Clear and TestRenderPie dispose it
		/// before replacing it, and null means not rendered yet.
		/// </summary>
		private Image m_bitmapCanvas;

		/// <summary>
		/// Frame pieces loaded together by RenderImg the first time and kept for the instance's
		/// lifetime. Their sizes set the canvas padding and the chart map offsets.
		/// </summary>
		private Image m_bitmapFrameTopLeft;

		private Image m_bitmapFrameTopCenter;

		private Image m_bitmapFrameTopRight;

		private Image m_bitmapFrameMiddleLeft;

		private Image m_bitmapFrameMiddleRight;

		private Image m_bitmapFrameBottomLeft;

		private Image m_bitmapFrameBottomCenter;

		private Image m_bitmapFrameBottomRight;

		private int m_nIndicatorDisplayOrder;

		/// <summary>
		/// Raw type number from the INI text, in IndicatorType order; it is 0 until loaded, and 0
		/// renders nothing.
		/// </summary>
		private int m_nIndicatorType;

		private bool m_bVisible;

		private bool m_bEnableScale;

		private string m_sTitle;

		private int m_nWidth;

		private int m_nHeight;

		private long m_nBarWidth;

		private long m_nBarHeight;

		private long m_nBarPieSpacer;

		private bool m_bBarGridOn;

		private bool m_bShowValueInLegend;

		private bool m_bPieSliceSpacerOn;

		/// <summary>
		/// With the min value's initial 0, these defaults give a 0 to 10 scale with one tick per
		/// unit before any settings are loaded.
		/// </summary>
		private double m_fMaxValue = 10.0;

		private double m_fTicDelta = 1.0;

		/// <summary>
		/// Divisor applied to incoming values; 0, its initial value, turns the division off.
		/// </summary>
		private double m_fScalingUnit;

		private double m_fAlarmValue;

		private bool m_bAlarmEnable;

		private bool m_bAlarmNotify;

		private bool m_bAlarmBeep;

		private bool m_bAlarmPlayWave;

		private string m_sAlarmPlayWaveFilename;

		private string m_sDescription;

		private string m_sBackgroundImageFilename = "";

		private string m_sClickThru;

		private string m_sClickThruMobile;

		private bool m_bClickThruEnabled = true;

		private bool m_bClickThruMobileEnabled = true;

		/// <summary>
		/// Image map markup built by the bar and pie renderers and returned by GetClickMap.
		/// </summary>
		private string m_sClickMapHTML = "";

		private bool m_bUserBarImage;

		private long m_nCompoundControlWidth;

		private long m_nCompoundControlHeight;

		private long m_nCompoundControlSpacer;

		private string m_sCompoundIndicators;

		private string m_sCompoundIndicatorBgColors;

		private string m_sCompoundIndicatorValueColors;

		private string m_sCompoundIndicatorBgImgs;

		private string m_sCompoundIndicatorValueImgs;

		/// <summary>
		/// Parallel per-member lists for the group kinds, filled by LoadGroupChartProperties; index
		/// i in the color and image lists belongs to member i.
		/// </summary>
		private List<string> m_listGroupIndicators = new List<string>();

		private List<string> m_listGroupIndicatorsBgColors = new List<string>();

		private List<string> m_listGroupIndicatorsBgImgs = new List<string>();

		private List<string> m_listGroupIndicatorsValueColors = new List<string>();

		private List<string> m_listGroupIndicatorsValueImgs = new List<string>();

		private double m_fMinValue;

		private bool m_bShowCurrency;

		private short m_nDecimals;

		private short m_nTextSize = 16;

		private Color m_colorBackground;

		private Color m_colorText;

		private Color m_colorTitleText;

		private Color m_colorNeedle;

		private Color m_colorAlarmBand;

		private short m_nLegendPosition;

		private short m_nLegendFontSize = 10;

		private short m_nTitleFontSize = 12;

		private short m_nTitleFontBold;

		private short m_nChartFloatStyle;

		private double m_fFixTotal;

		/// <summary>
		/// Current value after scaling, compared in SetValue(string) and read by every single-value
		/// renderer.
		/// </summary>
		private double m_fActualValue;

		/// <summary>
		/// Maps from the caller keyed by indicator ID, held by reference; the value map is cleared
		/// in place when SetValue replaces it.
		/// </summary>
		private SortedList<string, string> m_mapIndicatorValues;

		private SortedList<string, string> m_mapIndicatorNames;

		private SortedList<string, string> m_mapIndicatorDescriptions;

		private SortedList<string, string> m_mapIndicatorClickThruMobiles;

		private SortedList<string, string> m_mapIndicatorClickThrus;

		/// <summary>
		/// Names for type numbers 1 to 8, in the same order as the cases in RenderImg and its
		/// error-name switch.
		/// </summary>
		public enum IndicatorType
		{
			TypeAgauage = 1,
			TypeLgauage,
			TypeNumGauage,
			TypeTextIndicaotr,
			TypeThermometer,
			TypeColorBar,
			TypeJSBarChart,
			TypeJSPieChart
		}
	}
}
