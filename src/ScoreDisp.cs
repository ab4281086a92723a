/// <summary>
/// Renders a number as a row of digit and symbol sprites cut from one packed texture, with a
/// separate sprite for an infinity glyph. Callers set position, scale, spacing and colors, then
/// call Update with a value, an alignment, a decoration mode from the ADD_ constants and an
/// optional fixed glyph count. Update rebuilds glyph UVs only when the value, mode or count
/// changed, but always recomputes the layout and pushes a shared transform matrix into each glyph
/// in use. Draw then renders either the infinity sprite alone or the first m_DigitNum glyph
/// sprites, so Update must run before Draw.
/// </summary>
public class ScoreDisp
{
	/// <summary>
	/// Horizontal UV offset added to every glyph cell position, including the infinity cell.
	/// </summary>
	const float		UV_U_OFS = (3.5f);

	const int		SPACE_SIZE = 2;

	/// <summary>
	/// Default distance in pixels between neighbouring glyph centers; SetSpaceSize replaces it.
	/// </summary>
	const int		DEFAULT_DIGIT_SPACE_SIZE	= 20;

	/// <summary>
	/// When false, SetColor returns at once; SetBaseColor does not check it.
	/// </summary>
	bool			m_UseDotColor;


	/* ---- ---- ---- ---- ---- ---- ---- --- */

	const byte		NUM_WIDTH = 26;
	const byte		NUM_HEIGHT = 36;

	const byte		INFINITY_WIDTH = 36;
	const byte		INFINITY_HEIGHT = 36;

	/// <summary>
	/// Glyph indices in the first texture row; digits 0 to 9 use their own value as index, and
	/// Update multiplies each index by a 28 pixel cell stride.
	/// </summary>
	public const short		TEX_PLUS = 10;
	public const short		TEX_MINUS = 11;
	public const short		TEX_SLASH = 12;
	public const short		TEX_PER = 13;
	public const short		TEX_KAKKO1 = 14;
	public const short		TEX_KAKKO2 = 15;
	public const short		TEX_POINT = 16;
	public const short		TEX_PLUSMINUS = 17;

	/// <summary>
	/// Index of the caret glyph, read from the second texture row where the infinity glyph also
	/// sits.
	/// </summary>
	public const short		TEX_POW = 0;

	public const short		POS_LEFT = 0;
	public const short		POS_CENTER = 1;
	public const short		POS_RIGHT = 2;

	/// <summary>
	/// Decoration modes passed as hAdd to Update: ONLY modes show one symbol instead of the value,
	/// SIGN modes append a sign glyph, PER modes put a percent glyph at the right, POINT and POW
	/// modes insert a decimal point.
	/// </summary>
	public const short		ADD_NONE = 0;
	public const short		ADD_PER = 1;
	public const short		ADD_SIGN1 = 2;
	public const short		ADD_SIGN2 = 3;
	public const short		ADD_SIGN1_PER = 4;
	public const short		ADD_SIGN2_PER = 5;
	public const short		ADD_ONLY_PLUS = 6;
	public const short		ADD_ONLY_MINUS = 7;
	public const short		ADD_ONLY_SLASH = 8;
	public const short		ADD_ONLY_PER = 9;
	public const short		ADD_ONLY_PULUSMINUS = 10;
	public const short		ADD_POINT_1 = 11;
	public const short		ADD_ONLY_INFINITY = 12;
	public const short		ADD_ONLY_MINUS_DIGIT = 13;
	public const short		ADD_SIGN2_PER_POINT_1 = 14;
	public const short		ADD_POW_1 = 15;
	public const short		ADD_POW_FIX2 = 16;
	public const short		ADD_POINT_FIX2 = 17;


	/// <summary>
	/// Glyphs are stored right to left: index 0 is drawn rightmost and each later index one step
	/// further left.
	/// </summary>
	Sprite[]				m_ScoreDigits;

	Sprite					m_Infinity;

	short					m_DigitNumMax;
	/// <summary>
	/// Count of leading m_ScoreDigits entries in use, set by Update and read by Draw.
	/// </summary>
	short					m_DigitNum;

	short[]					m_DigitVal;

	short					m_SpaceSize;

	/// <summary>
	/// Last value passed to Update, compared on the next call to decide whether glyphs must be
	/// rebuilt.
	/// </summary>
	long					m_Score;
	long					m_Numerator;
	UnityEngine.Vector2		m_Pos;
	UnityEngine.Vector2		m_Scale;
	// Unity移植 ver1.50 dijit数を減らす処理で使用する変数
	short					m_SetPos;
	/// <summary>
	/// Last mode and glyph count passed to Update; -1 from the constructor so the first Update
	/// always rebuilds.
	/// </summary>
	short					m_AddMark;
	short					m_Digits;

	//ポイント専用の下地に対応
	Matrix23				m_Mtx;

	public ScoreDisp(int hDigitNumMax)
	{
		m_UseDotColor = true;

		if(hDigitNumMax < 0)
		{
			hDigitNumMax = 0;
		}
		m_DigitNumMax = (byte)hDigitNumMax;
		m_DigitNum = m_DigitNumMax;
		m_SpaceSize = DEFAULT_DIGIT_SPACE_SIZE;
		m_Score = -99999999;	// NOT初期化時に上書きVを行わせる
		//	NOT初期化時に上書きVを行わせる
		m_AddMark = -1;
		m_Digits = -1;

		m_ScoreDigits = new Sprite[m_DigitNumMax];

		m_DigitVal = new short[m_DigitNumMax];

		// All digit sprites share one packed numeral texture and differ only in the UV position
		// Update gives each glyph.
		int handle_tex = (int)nsSWF_SPRITE_ID.sprite_data.eSPRITE_DATA.IMAGE_ID_COM_NUM2_PACK;
		for(int i = 0; i < m_DigitNumMax ; i++ )
		{
			m_ScoreDigits[i] = new Sprite();
			Sprite	pSprite = m_ScoreDigits[i];
			pSprite.SetupPackTexture(handle_tex);
			pSprite.SetSize(NUM_WIDTH,NUM_HEIGHT);
			pSprite.SetCenter(0.5f,0.5f);
			pSprite.SetUVSize(NUM_WIDTH,NUM_HEIGHT);
			pSprite.UpdateSizeCenterMatrix();
		}

		m_Infinity = new Sprite();
		m_Infinity.SetupPackTexture(handle_tex);
		m_Infinity.SetSize(INFINITY_WIDTH,INFINITY_HEIGHT);
		m_Infinity.SetCenter(0.5f,0.5f);
		// The infinity glyph lies in the second texture row, 36 pixels down, and is 36 wide
		// instead of 26.
		m_Infinity.SetUVPos(UV_U_OFS, INFINITY_HEIGHT);
		m_Infinity.SetUVSize(INFINITY_WIDTH, INFINITY_HEIGHT);
		m_Infinity.UpdateSizeCenterMatrix();

		m_Pos = new UnityEngine.Vector2(0.0f, 0.0f);
		m_Scale = new UnityEngine.Vector2(1.0f, 1.0f);

		//ポイント専用の下地に対応
		m_Mtx = new Matrix23(0.0f);
	}
	public bool UseDotColor
	{
		set
		{
			m_UseDotColor = value;
		}
	}

	~ScoreDisp()
	{
	}

	public void SetSpaceSize(int hSize)
	{
		m_SpaceSize = (short)hSize;
	}

	public void SetPos(float hPosX, float hPosY)
	{
		// Y also goes straight into the translation slot of the shared matrix; X takes effect only
		// through the alignment math in the next Update.
		m_Pos.x = hPosX;
		m_Pos.y = hPosY;
		//ポイント専用の下地に対応
		//	退避
		m_Mtx.m[5] = m_Pos.y;
	}

	public void SetScale(float hScaleX, float hScaleY)
	{
		m_Scale.x = hScaleX;
		m_Scale.y = hScaleY;
	}

	public void SetColor(byte[] hBaseColor, byte[] hOfsColor)
	{
		// Expects four-element RGBA arrays in 0 to 255, divided by 255 into Unity's 0 to 1 range,
		// and applies them to every digit sprite, used or not, and to the infinity sprite.
		if(!m_UseDotColor)
		{
			return;
		}

		UnityEngine.Color base_col = new UnityEngine.Color(hBaseColor[0], hBaseColor[1], hBaseColor[2], hBaseColor[3]) / 255f;
		UnityEngine.Color ofs_col = new UnityEngine.Color(hOfsColor[0], hOfsColor[1], hOfsColor[2], hOfsColor[3]) / 255f;

		foreach(Sprite sp in m_ScoreDigits)
		{
			sp.SetBaseColor(base_col);
			sp.SetOffsetColor(ofs_col);
		}
		m_Infinity.SetBaseColor(base_col);
		m_Infinity.SetOffsetColor(ofs_col);
	}
	
	public void SetBaseColor(int hR, int hG, int hB)
	{
		// Alpha is fixed at 1 and offset colors are left as they are.
		UnityEngine.Color base_col = new UnityEngine.Color(hR, hG, hB, 255f) / 255f;
		foreach(Sprite sp in m_ScoreDigits)
		{
			sp.SetBaseColor(base_col);
		}
		m_Infinity.SetBaseColor(base_col);
	}

	/// <summary>
	/// A positive hDigits fixes how many glyphs are produced; zero or less lets the value choose
	/// its length up to the constructor capacity.
	/// </summary>
	public void Update(long hScore, short hPos, short hAdd, short hDigits)
	{
		long			work, mod;
		int				i;
		float			posX;
		int				DigitSpaceSize;
		float			add_x = 0.0f;

		int iCtrlDigitMax = m_DigitNumMax;

		long before_score = m_Score;
		m_Score = hScore;
		
		posX	= m_Pos.x;

		// Stride of one texture cell; a glyph's UV x is index times 28 plus UV_U_OFS, e.g. minus
		// at 11*28+3.5 = 311.5.
		float px_miss_width = 28;
		float miss_pos_y =  38;
		
		// 0～9 = 数値
		// 10 = ＋
		// 11 = －
		// 12 = ／
		// 13 = ％
		// 14 = (
		// 15 = )
		// 16 = .
		// 17 = ± 
		if(before_score != m_Score || m_AddMark != hAdd || m_Digits != hDigits)
		{
			m_AddMark = hAdd;
			m_Digits = hDigits;
			m_DigitNum = 0;
			// Single-symbol modes ignore the value and use only glyph 0.
			if(hAdd == ADD_ONLY_PLUS)
			{
				m_ScoreDigits[0].SetUVPos(px_miss_width * TEX_PLUS + UV_U_OFS, 0);
				m_DigitNum = 1;
			}
			else if(hAdd == ADD_ONLY_MINUS)
			{
				m_ScoreDigits[0].SetUVPos(px_miss_width * TEX_MINUS + UV_U_OFS, 0);
				m_DigitNum = 1;
			}
			else if(hAdd == ADD_ONLY_SLASH)
			{
				m_ScoreDigits[0].SetUVPos(px_miss_width * TEX_SLASH + UV_U_OFS, 0);
				m_DigitNum = 1;
			}
			else if(hAdd == ADD_ONLY_PER)
			{
				m_ScoreDigits[0].SetUVPos(px_miss_width * TEX_PER + UV_U_OFS, 0);
				m_DigitNum = 1;
			}
			else if(hAdd == ADD_ONLY_PULUSMINUS)
			{
				m_ScoreDigits[0].SetUVPos(px_miss_width * TEX_PLUSMINUS + UV_U_OFS, 0);
				m_DigitNum = 1;
			}
			else if(hAdd == ADD_ONLY_INFINITY)
			{
				//この場合、m_Score値はダミー
				m_DigitNum = 1;
			}
			else if (hAdd == ADD_ONLY_MINUS_DIGIT)
			{
				// Fills hDigits glyphs with minus signs, so 3 gives three dashes.
				for (i = 0; i < hDigits; ++i)
				{
					m_ScoreDigits[i].SetUVPos(px_miss_width * TEX_MINUS + UV_U_OFS, 0);
				}
				m_DigitNum = hDigits;
			}
			else {
				{
					// Percent is written first so it ends up rightmost.
					if(hAdd == ADD_PER || hAdd == ADD_SIGN1_PER || hAdd == ADD_SIGN2_PER || hAdd == ADD_SIGN2_PER_POINT_1)
					{
						m_ScoreDigits[m_DigitNum].SetUVPos(px_miss_width * TEX_PER + UV_U_OFS, 0);
						m_DigitNum ++;
					}
					// Digits come from the absolute value, least significant first; any sign is
					// appended after the loop.
					work = m_Score;

					if(work < 0)
					{
						work = -work;
					}

					// The leading-zero breaks below need hDigits <= 0, so a positive hDigits
					// zero-pads the value to that many glyphs, with percent and point glyphs
					// counted in it.
					if(hDigits > 0)
					{
						iCtrlDigitMax = hDigits;
					}
					for( i = 0 ; i < iCtrlDigitMax ; i++ )
					{
						int	current_digit_val;
						mod = work % 10;
						current_digit_val = (int)(mod);

						// Two fixed decimals, with the point before the third digit: 5 gives
						// glyphs 5, 0, point, 0, then work is 0 at i=3 and the loop stops, showing
						// 0.05.
						if(hAdd == ADD_POW_FIX2 || hAdd == ADD_POINT_FIX2 )
						{
							//小数1桁の場合は、強制的に小数点を挿入する
							if(i>=3)
							{
								if(( work == 0 )&&(hDigits<=0))
								{
									break;
								}
							}
							if(i==2)
							{
								m_ScoreDigits[m_DigitNum].SetUVPos(TEX_POINT * px_miss_width + UV_U_OFS, 0);
								m_DigitNum ++;
							}
							//表示したい番号配置対象を入れる
							m_DigitVal[m_DigitNum] = (short)current_digit_val;
							m_ScoreDigits[m_DigitNum].SetUVPos( m_DigitVal[m_DigitNum] * px_miss_width + UV_U_OFS, 0);
							m_DigitNum ++;
							work /= 10;
						}
						else if(hAdd == ADD_SIGN2_PER_POINT_1 || hAdd == ADD_POW_1 )
						{
							//小数1桁の場合は、強制的に小数点を挿入する
							if(i>=2)
							{
								if(( work == 0 )&&(hDigits<=0))
								{
									break;
								}
							}
							// The tenths digit and the point appear only when the last digit is
							// nonzero: with ADD_SIGN2_PER_POINT_1, 125 yields %, 5, point, 2, 1,
							// then a plus sign, shown as +12.5%, while 120 shows +12%.
							if(i==0)
							{
								if(current_digit_val!=0)
								{
									m_DigitVal[m_DigitNum] = (short)current_digit_val;
									//表示したい番号配置対象を入れる
									m_DigitVal[m_DigitNum] = (short)current_digit_val;
									m_ScoreDigits[m_DigitNum].SetUVPos( m_DigitVal[m_DigitNum] * px_miss_width + UV_U_OFS, 0);
									m_DigitNum ++;
								}
								work /= 10;
							}
							else
							{
								if(i==1) 
								{
									if(m_Score % 10!= 0)
									{
										m_ScoreDigits[m_DigitNum].SetUVPos(TEX_POINT * px_miss_width + UV_U_OFS, 0);
										m_DigitNum ++;
									}
								}
								//表示したい番号配置対象を入れる
								m_DigitVal[m_DigitNum] = (short)current_digit_val;
								m_ScoreDigits[m_DigitNum].SetUVPos( m_DigitVal[m_DigitNum] * px_miss_width + UV_U_OFS, 0);
								m_DigitNum ++;
								work /= 10;
							}
						}
						else
						{
							// ADD_POINT_1 always shows one decimal, with the point before the
							// second digit, so 7 becomes 0.7.
							if(hAdd == ADD_POINT_1 || hAdd == ADD_POW_1 )
							{
								//小数1桁の場合は、強制的に小数点を挿入する
								if(i>=2)
								{
									if(( work == 0 )&&(hDigits<=0))
									{
										break;
									}
								}
								if(i==1)
								{
									m_ScoreDigits[m_DigitNum].SetUVPos(TEX_POINT * px_miss_width + UV_U_OFS, 0);
									m_DigitNum ++;
								}
							}
							else
							{
								//どちらかがこの桁の判定
								if(( i != 0 )&&( work == 0 )&&(hDigits<=0))
								{
									break;
								}
							}
							//表示したい番号配置対象を入れる
							m_DigitVal[m_DigitNum] = (short)current_digit_val;

							m_ScoreDigits[m_DigitNum].SetUVPos( m_DigitVal[m_DigitNum] * px_miss_width + UV_U_OFS, 0);
							m_DigitNum ++;
							work /= 10;
						}
						// Stops once the glyph count reaches the limit, so a value longer than
						// that loses its high digits.
						if(m_DigitNum >= iCtrlDigitMax)
						{
							break;
						}
					}

					// Trailing symbols are added only if a slot is left, so a full-width value
					// gets no sign or caret.
					if( m_DigitNum < iCtrlDigitMax)
					{
						if((hAdd == ADD_POW_1)||(hAdd == ADD_POW_FIX2))
						{
							// ^を入れて終了
							m_ScoreDigits[m_DigitNum].SetUVPos(miss_pos_y + TEX_POW * px_miss_width + UV_U_OFS,INFINITY_HEIGHT);
							m_DigitNum ++;
						}
						else if(( hAdd == ADD_SIGN1 )||( hAdd == ADD_SIGN1_PER ))
						{
							if(m_Score < 0)
							{
								m_ScoreDigits[m_DigitNum].SetUVPos(px_miss_width * TEX_MINUS + UV_U_OFS, 0);
								m_DigitNum ++;
							}
						}
						else if(( hAdd == ADD_SIGN2 ) ||
								( hAdd == ADD_SIGN2_PER ) ||
								( hAdd == ADD_SIGN2_PER_POINT_1 ))
						{
							// SIGN2 modes always add a sign: plus-minus for zero, minus for
							// negative, plus for positive; SIGN1 modes add only a minus.
							if(m_Score == 0)
							{
								m_ScoreDigits[m_DigitNum].SetUVPos(px_miss_width * TEX_PLUSMINUS + UV_U_OFS, 0);
							}
							else if(m_Score < 0)
							{
								m_ScoreDigits[m_DigitNum].SetUVPos(px_miss_width * TEX_MINUS + UV_U_OFS, 0);
							}
							else
							{
								m_ScoreDigits[m_DigitNum].SetUVPos(px_miss_width * TEX_PLUS + UV_U_OFS, 0);
							}
							m_DigitNum++;
						}
					}
				}
			}
		}
		else
		{
			// Nothing changed, so only the UV change flags on the digit sprites are cleared; the
			// layout below still runs.
			foreach(Sprite sp in m_ScoreDigits)
			{
				if( sp.IsChangeUVPos )
				{
					sp.IsChangeUVPos = false;
				}
				if( sp.IsChangeUVSize )
				{
					sp.IsChangeUVSize = false;
				}
			}
		}

		//	Unity移植 ver1.50 DigitSpaceSizeはm_SpaceSizeに統一
		DigitSpaceSize = m_SpaceSize;
		// Decimal modes get half a spacing, e.g. 20/2 = 10, to narrow the gap beside the point.
		if(( hAdd == ADD_POINT_1 ) ||
			( hAdd == ADD_SIGN2_PER_POINT_1 ) ||
			( hAdd == ADD_POW_1 ) ||
			( hAdd == ADD_POW_FIX2 ) ||
			( hAdd == ADD_POINT_FIX2 ))
		{
			add_x = 0;
			if(( hAdd == ADD_POINT_1 ) || ( hAdd == ADD_SIGN2_PER_POINT_1 ) || ( hAdd == ADD_POW_1 ))
			{
				add_x = DigitSpaceSize/2;
			}
			else if(( hAdd == ADD_POW_FIX2 ) || ( hAdd == ADD_POINT_FIX2 ))
			{
				add_x = DigitSpaceSize/2;
			}
		}
		
		// Glyphs are drawn leftward from posX, so alignment moves posX to the rightmost glyph:
		// POS_LEFT with 3 glyphs and spacing 20 gives x+40, x+20, x, while POS_RIGHT leaves posX
		// at x.
		if(m_DigitNum > 1)
		{
			//右からの配置
			if(hPos == POS_LEFT)
			{
				posX = posX + (DigitSpaceSize * (m_DigitNum - 1)) - add_x;
			}
			else if(hPos == POS_CENTER)
			{
				if(( hAdd == ADD_PER ) ||
					( hAdd == ADD_SIGN1_PER ) ||
					( hAdd == ADD_SIGN2_PER ) ||
					( hAdd == ADD_SIGN2_PER_POINT_1 ))
				{
					posX = posX + ((DigitSpaceSize*(m_DigitNum*0.5f)) - DigitSpaceSize*0.5f) + add_x*0.5f;
				}
				else
				{
					posX = posX + (DigitSpaceSize*m_DigitNum*0.5f) - DigitSpaceSize + add_x*0.5f;
				}
				posX = posX + (DigitSpaceSize*0.5f);
			}
		}
		//ポイント専用の下地に対応
		//	退避
		if(m_Mtx.m[0] != m_Scale.x)
		{
			// The shared matrix holds scale in slots 0 and 4 and translation in slots 2 and 5;
			// each glyph reuses it with only slot 2 changed.
			m_Mtx.m[0] = m_Scale.x;
		}
		if(m_Mtx.m[4] != m_Scale.y)
		{
			m_Mtx.m[4] = m_Scale.y;
		}
		if(m_Mtx.m[2] != posX)
		{
			m_Mtx.m[2] = posX;
		}

		//ポイント専用の下地に対応
		//	退避
		if(m_Mtx.m[5] != m_Pos.y)
		{
			m_Mtx.m[5] = m_Pos.y;
		}

		// Running distance left of posX, grown by one spacing per glyph or by add_x at the gap
		// beside the point.
		float		ofs = 0.0f;
		//描画
		for(i = 0; i < m_DigitNum; i++)
		{
			Sprite	draw;

			draw = m_ScoreDigits[i];
			//ポイント専用の下地に対応
			//	退避用Matrixを使うよう改造
			m_Mtx.m[2] = posX - ofs;
			draw.UpdateTS(m_Mtx);
			
			// In ADD_POINT_1, glyph 0 is the tenths digit and glyph 1 the point, so that gap is
			// only add_x; the FIX2 modes narrow the gap between glyph 1 and the point at index 2.
			if(( hAdd == ADD_POINT_1 ) ||
				(( hAdd == ADD_POW_1 )&&( m_Score % 10 != 0 )))
			{
				if(i==0)
				{
					//1桁目は狭める
					ofs += add_x;
					continue;
				}
			}
			if(( hAdd == ADD_POW_FIX2 ) ||
				( hAdd == ADD_POINT_FIX2 ))
			{
				if(i==1)
				{
					ofs += add_x;
					continue;
				}
			}
			if(( hAdd == ADD_SIGN2_PER_POINT_1 )&&( m_Score % 10 != 0 )&&( i == 1))
			{
				ofs += add_x;
			}
			else
			{
				ofs += DigitSpaceSize;
			}
		}

		// The infinity sprite goes at posX; with m_DigitNum at 1 no alignment shift was applied.
		if(m_AddMark == ADD_ONLY_INFINITY)
		{
			//ポイント専用の下地に対応
			//	退避用Matrixを使うよう改造
			m_Mtx.m[2] = posX;
			m_Infinity.UpdateTS(m_Mtx);
		}
	}

	/// <summary>
	/// Uses the transforms Update last pushed into the sprites.
	/// </summary>
	public void Draw(UnityEngine.Matrix4x4 hScreen2WorldMat) {
		if(m_AddMark == ADD_ONLY_INFINITY) {
			m_Infinity.Draw(hScreen2WorldMat);
		}
		else {
			for(int i = 0; i < m_DigitNum; i++ ) {
				Sprite pSprite = m_ScoreDigits[i];
				pSprite.Draw(hScreen2WorldMat);
			}
		}
	}
}
