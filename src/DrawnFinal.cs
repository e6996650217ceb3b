/*
 * Paints onto a copy of its sprite's texture with the pointer while the left button is held and
 * the game is at TEXTEDITOR. Start prepares eraseTex the same way the eraser base does and starts
 * a colour change that repeats every 0.05 seconds. Update either stamps the muc texture in ADDTEXT
 * mode or draws a round-ended stroke from the last point to the current one, with mode choosing
 * what each covered texel becomes. Releasing the button, or calling Reset, makes the next press
 * start a fresh stroke.
 */
using UnityEngine;

/// <summary>
/// Drawing surface whose brush behaviour is chosen by mode; draws only while the left button is
/// held and the game is in its drawing step.
/// </summary>
public class DrawnFinal : MonoBehaviour {
	public Texture2D muc;
	public Texture2D coverTex;
	public enum MODE{
		TEXT ,
		ADDTEXT ,
		CO,
		BIGCO,
		DEL,
		SEVEL,
		YELLOWBOUND,
	};
	public MODE mode = MODE.TEXT;

	public Color myColor ;
	public int R = 30;
	Vector3 adjust = Vector3.zero;
	SpriteRenderer render;
	Texture2D eraseTex;
	Texture2D currentTex;
	
	bool isClear = false;
	bool isFill = false;
	Vector3 from;
	Vector3 to;
	private bool inReset = true;
	void Start(){
		// Forces the brush colour to be opaque, whatever value was set in the inspector.
		myColor.a = 1;
		render = GetComponent<SpriteRenderer>(); 
		if(render.sprite== null && coverTex!=null){
			currentTex = new Texture2D(coverTex.width,coverTex.height);
			for(int inx=0;inx<coverTex.width;inx++)
				for(int iny=0;iny<coverTex.height;iny++) 
					currentTex.SetPixel(inx,iny,new Color(1,1,1,0.002f));
			currentTex.Apply();
		}
		else {
			currentTex = render.sprite.texture;
			currentTex.Apply();
		}
		if (eraseTex == null)
			eraseTex = new Texture2D (currentTex.width, currentTex.height);
		eraseTex.SetPixels(currentTex.GetPixels());
		eraseTex.Apply ();
		render.sprite = Sprite.Create (eraseTex, new Rect (0, 0, currentTex.width, currentTex.height), new Vector2 (.5f, .5f));

		// changemMaiCo runs every 0.05 s but only changes myColor in SEVEL mode.
		InvokeRepeating ("changemMaiCo", 0.05f, 0.05f);
		Debug.Log ("Color:" + eraseTex.GetPixel (0, 0));
	}
	
	public void setAdjust(Vector3 v){
		adjust = v;
	}
	
	public void setCoverText(Texture2D cover){
		coverTex = cover;
	}
	
	public void setCanClear(bool bo){
		Vector3 pp = Camera.main.ScreenToWorldPoint (Input.mousePosition);
		pp -= transform.position;
		int fromX = (int)(pp.x*100)+eraseTex.width/2-R/2;
		int fromY = (int)(pp.y*100)+eraseTex.height/2-R/2;
		from.x = fromX;
		from.y = fromY;
	}
	
	public void setCanFill(bool bo){
		Vector3 pp = Camera.main.ScreenToWorldPoint (Input.mousePosition);
		pp -= transform.position;
		int fromX = (int)(pp.x*100)+eraseTex.width/2-R/2;
		int fromY = (int)(pp.y*100)+eraseTex.height/2-R/2;
		from.x = fromX;
		from.y = fromY;
	}
	
	public void setFrom(Vector3 v){
		from = v;
	}
	
	void Update () {
		// Releasing the button arms inReset so the next press does not draw a line from where the
		// previous stroke ended.
		if (!Input.GetMouseButton (0)) {
			if(!inReset)
				inReset = true;
			return;
		}

		if (GamePlayManager.currentStep != GamePlayManager.STEP.TEXTEDITOR)
						return;

		if (this.mode == MODE.ADDTEXT) {
				float myBo = 1;
				Vector3 tMC = Camera.main.ScreenToWorldPoint (Input.mousePosition);
				tMC -= transform.position;
				// Stamps muc centred on the pointer each frame, kept inside the texture on the left
				// and below; its size is clipped by the space to the right and above.
				int mcX = Mathf.Clamp ((int)(tMC.x * 100) + eraseTex.width / 2 - (int)myBo / 2, muc.width / 2, eraseTex.width);
				int mcY = Mathf.Clamp ((int)(tMC.y * 100) + eraseTex.height / 2 - (int)myBo / 2, muc.height / 2, eraseTex.height);
				int mucW = Mathf.Clamp (muc.width, 0, eraseTex.width-mcX);
				int mucH = Mathf.Clamp (muc.height, 0, eraseTex.height-mcY);
				Debug.Log (mucW + "," + mucH);

				// The stamp is taken from muc's bottom-left corner, cropped to mucW by mucH.
				Color[] mucColor = muc.GetPixels (0, 0, mucW, mucH, 0);
				Color[] eraseColorUnder = eraseTex.GetPixels (mcX - mucW / 2, mcY - mucH/2, mucW, mucH, 0);
				// Transparent stamp texels take the colour underneath, so only the stamp's opaque
				// parts replace the image.
				for (int i = 0; i < mucColor.Length; i++) {
						if (mucColor [i].a == 0)
								mucColor [i] = eraseColorUnder [i];
				}  
				eraseTex.SetPixels (mcX - mucW / 2, mcY - mucH / 2, mucW, mucH, mucColor, 0);
				eraseTex.Apply ();
				return;
		}

		Vector3 mp = Camera.main.ScreenToWorldPoint (Input.mousePosition);
		mp = mp - transform.position + adjust;
		int toX = (int)(mp.x * 100) + eraseTex.width / 2 - R / 2;
		int toY = (int)(mp.y * 100) + eraseTex.height / 2 - R / 2;
		to.x = toX;
		to.y = toY;

		// On the first frame of a press the segment collapses to a point, so the brush stamps a
		// single dot.
		if (inReset) {
			from.x = to.x;
			from.y = to.y;
			inReset = false;
		}

		// BIGCO triples the reach. With R 30, both the padding and the distance limit become 91
		// texels instead of 30 and 31.
		float max_delta = mode == MODE.BIGCO ? R * 3 + 1 : R;
		int start_y = (int)Mathf.Clamp (Mathf.Min (from.y, to.y) - max_delta, 0, eraseTex.height);
		int start_x = (int)Mathf.Clamp (Mathf.Min (from.x, to.x) - max_delta, 0, eraseTex.width);

		float end_y = Mathf.Clamp (Mathf.Max (from.y, to.y) + max_delta, 0, eraseTex.height);
		float end_x = Mathf.Clamp (Mathf.Max (from.x, to.x) + max_delta, 0, eraseTex.width);

		int width = (int)(end_x - start_x);
		int height = (int)(end_y - start_y);

		float outRadiusSq = (R + 1) * (R + 1);
		if (mode == MODE.BIGCO)
			outRadiusSq = (R * 3 + 1) * (R * 3 + 1);

		Color[] eraseColor = eraseTex.GetPixels (start_x, start_y, width, height, 0);

		Color[] cColor = eraseColor;
				// Only TEXT reads coverTex; the other modes work from the texture's own colours.
				if (mode == MODE.TEXT)
						cColor = coverTex.GetPixels (start_x, start_y, width, height, 0);

				Color tColor = new Color (0, 0, 0, 0.002f);

				Vector2 start_pixel = new Vector2 (start_x, start_y);
				for (int iy=0; iy<height; iy++) {
						for (int ix=0; ix<width; ix++) {
								Vector2 pixel = new Vector2 (ix, iy) + start_pixel;
								Vector2 pixelPoint = pixel + new Vector2 (0.5f, 0.5f);
								float sqrDistance = (pixelPoint - NearestPointStrict (from, to, pixelPoint)).sqrMagnitude;
								if (sqrDistance > outRadiusSq)
										continue;

								switch (mode) {
								case MODE.TEXT:
										if (cColor [iy * width + ix].a != 0) { 
												eraseColor [iy * width + ix] = cColor [iy * width + ix];
										} else { 
												eraseColor [iy * width + ix] = tColor;
										}
										break;
								case MODE.DEL:
										// DEL writes near-transparent black (alpha 0.02). The
										// falloff stays positive throughout the R+1 circle, so
										// each covered texel is replaced.
										tColor = new Color (0, 0, 0, 0.02f);
									sqrDistance = GaussFalloff (Mathf.Sqrt (sqrDistance), R);
									if (sqrDistance > 0) {
									} else { 
											tColor = eraseColor [iy * width + ix];
									}
									eraseColor [iy * width + ix] = tColor;
									break;
							case MODE.YELLOWBOUND:
								// Texels within about 0.9R become myColor. In the outer ring,
								// where the falloff drops below 0.01, texels not already within
								// 0.1 of myColor turn yellow; with R 30 that ring runs from about
								// 27 to 31 texels out.
								myColor.a = 1;
								tColor = myColor;
								tColor.a = 1;
								sqrDistance = GaussFalloff (Mathf.Sqrt (sqrDistance), R);
								if (sqrDistance > 0) {
									if (ColorDes.Compare (eraseColor [iy * width + ix], myColor)) {
									} else if(sqrDistance<0.01){ 
											tColor = Color.yellow;
									}
								} else { 
										tColor = eraseColor [iy * width + ix];
								}
								eraseColor [iy * width + ix] = tColor;
								break;
						default:
								tColor = myColor;
								tColor.a = 1;
								sqrDistance = GaussFalloff (Mathf.Sqrt (sqrDistance), R);
								if (sqrDistance > 0) {
							
								} else { 
										tColor = eraseColor [iy * width + ix];
								}

								// CO, BIGCO and SEVEL recolour only texels with alpha above 0.1,
								// so near-transparent areas stay unpainted.
								if (eraseColor [iy * width + ix].a >0.1f)
										eraseColor [iy * width + ix] = tColor;
								break;
						}
				}
		}

		// Writes the edited block back and uploads it; the current point then becomes the next
		// stroke start.
		eraseTex.SetPixels (start_x, start_y, width, height, eraseColor, 0);
		eraseTex.Apply ();
		from = to;	
	}

	void changemMaiCo(){
		if (mode == MODE.SEVEL) {
				// In SEVEL mode a new random opaque colour is picked here, so the stroke changes
				// colour every 0.05 s.
				myColor = new Color (Random.Range (0.0f, 1), Random.Range (0.0f, 1), Random.Range (0.0f, 1), 1);	
		}
	}

	public void clearEraseTex(){
		Color tColor = new Color(1,1,1,0.002f);
				for(int iy = 0;iy<eraseTex.height;iy++){
					for(int ix = 0;ix<eraseTex.width;ix++){
						eraseTex.SetPixel(ix,iy,tColor);
					}
				}
		eraseTex.Apply();
	}
	
	private static Vector2 Normalize (Vector2 p) {
		float dist = p.magnitude;
		return p/dist;
	}
	
	private static float GaussFalloff (float distance, float inRadius) {
		return Mathf.Clamp01(Mathf.Pow(360, -Mathf.Pow(distance/inRadius, 2.5f)-0.01f));
	}
	
	static Vector2 NearestPointStrict (Vector2 lineStart, Vector2 lineEnd, Vector2 point) {
		Vector2 fullDirection = lineEnd-lineStart;
		if (fullDirection.sqrMagnitude == 0) return lineStart;
		Vector2 lineDirection = Normalize (fullDirection);
		float closestPoint = Vector2.Dot(point-lineStart,lineDirection)/Vector2.Dot (lineDirection,lineDirection);
		return lineStart+Mathf.Clamp(closestPoint,0,fullDirection.magnitude)*lineDirection;
	}

	/// <summary>
	/// Makes the next press start a new stroke rather than joining the last point.
	/// </summary>
	public void Reset(){
		inReset = true;
	}
}
