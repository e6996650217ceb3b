/*
 * Lets a sprite be erased or filled by dragging the pointer, or by a pen object if one is set.
 * Start copies the sprite's texture, or a near-transparent blank sized to coverTex, into eraseTex,
 * shows a new sprite built on it, and then calls the subclass's Before_Drawn. Each frame that
 * Check_bool allows, Update paints a round-ended stroke of radius R along the segment from the
 * previous point to the current one. It then samples the texture to test whether clearing or
 * filling is complete, and on success calls Finish_Clear or Finish_Fill.
 */
using UnityEngine;

public abstract class CanEraseable : MonoBehaviour {
	public Texture2D coverTex;
	public bool canClear;
	public bool canFill;
	SpriteRenderer render;
	public GameObject pen;
	
	public int R = 30;
	Vector3 adjust = Vector3.zero;
	Texture2D eraseTex;
	public Texture2D currentTex;
	
	bool isClear = false;
	bool isFill = false;
	Vector3 from;
	Vector3 to;
	
	void Start(){
		render = GetComponent<SpriteRenderer>(); 
		if(render.sprite== null && coverTex!=null){
			currentTex = new Texture2D(coverTex.width,coverTex.height);
			for(int inx=0;inx<coverTex.width;inx++)
				for(int iny=0;iny<coverTex.height;iny++) 
					currentTex.SetPixel(inx,iny,new Color(1,1,1,0.002f));
			currentTex.Apply();
		}
		else currentTex = render.sprite.texture;

		if (eraseTex == null)
			eraseTex = new Texture2D (currentTex.width, currentTex.height);
		eraseTex.SetPixels(currentTex.GetPixels());
		eraseTex.Apply ();
		// The new sprite is pivoted at its centre and uses Sprite.Create's default of 100 pixels
		// per unit, which matches the world-to-texel mapping (×100 plus half the texture size)
		// used below.
		render.sprite = Sprite.Create (eraseTex, new Rect (0, 0, currentTex.width, currentTex.height), new Vector2 (.5f, .5f));
		// This runs after eraseTex exists because subclasses may call setCanClear or setCanFill,
		// which read its size.
		Before_Drawn ();
	}
	public abstract void Before_Drawn ();
	public void setAdjust(Vector3 v){
		adjust = v;
	}

	public void setCoverText(Texture2D cover){
		coverTex = cover;
	}
	
	public void setCanClear(bool bo){
		canClear = bo;
		// Enabling re-arms the completion test, and the stroke start is then moved to the current
		// pointer or pen texel so the first stroke does not join an older point.
		if (bo)
			isClear = false;

		Vector3 pp = Camera.main.ScreenToWorldPoint (Input.mousePosition);
		if(pen!=null)
			pp = pen.transform.position;
		pp -= transform.position;
		// A world offset from the object's centre becomes a texel position. For example, 0.5 units
		// right on a 512-wide texture with R 30 gives 50+256-15 = 291.
		int fromX = (int)(pp.x*100)+eraseTex.width/2-R/2;
		int fromY = (int)(pp.y*100)+eraseTex.height/2-R/2;
		from.x = fromX;
		from.y = fromY;
	}
	
	public void setCanFill(bool bo){
		canFill = bo;
		
		if (bo)
			isFill = false; 

		Vector3 pp = Camera.main.ScreenToWorldPoint (Input.mousePosition);
		if(pen!=null)
			pp = pen.transform.position;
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
		if (!Check_bool ())
			return;
		
		// && binds tighter than ||, so drawing runs while clearing is on and not yet done, or
		// while filling is on and not yet done. It does not wait for a button press.
		if (canClear && isClear == false || canFill && isFill == false ) {//I will erase
			Vector3 mp = Camera.main.ScreenToWorldPoint (Input.mousePosition);
			if(pen!=null)
				mp = pen.transform.position;
			mp = mp - transform.position + adjust;
			int toX = (int)(mp.x*100)+eraseTex.width/2-R/2;
			int toY = (int)(mp.y*100)+eraseTex.height/2-R/2;
			to.x = toX;
			to.y = toY;
			float max_delta = R;
			
			// The box spans both segment ends padded by R and is clamped to the texture, so only
			// texels the brush can reach are read and written.
			int start_y = (int)Mathf.Clamp (Mathf.Min(from.y,to.y)-max_delta,0,eraseTex.height);
			int start_x = (int)Mathf.Clamp (Mathf.Min(from.x,to.x)-max_delta,0,eraseTex.width);
			
			float end_y = Mathf.Clamp(Mathf.Max(from.y,to.y)+max_delta,0,eraseTex.height);
			float end_x = Mathf.Clamp(Mathf.Max(from.x,to.x)+max_delta,0,eraseTex.width);
			
			int width = (int)(end_x-start_x);
			int height = (int)(end_y - start_y);

			float outRadiusSq = (R+1)*(R+1);
		
			// GetPixels returns the block row by row from the bottom-left, which is why texels are
			// indexed as iy*width+ix.
			Color[] eraseColor = eraseTex.GetPixels(start_x, start_y,  width, height, 0);
			
			Color[] cColor = eraseColor;
			if(canFill)
				cColor = coverTex.GetPixels(start_x, start_y,  width, height, 0);
		
			Color tColor = new Color(0,0,0,0.002f);

			Vector2 start_pixel = new Vector2(start_x,start_y);
			for(int iy = 0;iy<height;iy++){
				for(int ix = 0;ix<width;ix++){
					Vector2 pixel = new Vector2(ix,iy) + start_pixel;
					// Distance is measured from the texel centre to the nearest point on the
					// from–to segment, and texels farther than R+1 are skipped.
					Vector2 pixelPoint = pixel+new Vector2(0.5f,0.5f);
					float sqrDistance = (pixelPoint-NearestPointStrict(from,to,pixelPoint)).sqrMagnitude;
					if(sqrDistance > outRadiusSq)
						continue;
					
					// Fill copies the cover's texel wherever it has any alpha, and otherwise
					// writes near-transparent black.
					if(canFill){
						if(cColor[iy*width+ix].a != 0){ 
							eraseColor[iy*width+ix] = cColor[iy*width+ix];
						}
						else { 
							eraseColor[iy*width+ix] = tColor;
						}
					}
					else if(canClear){
						// Within R+1 the falloff stays above zero (about 0.943 at the centre and
						// 0.0026 at distance R), so clear mode writes tColor there.
						sqrDistance = GaussFalloff(Mathf.Sqrt(sqrDistance),R);
						if(sqrDistance>0){
							
						}
						else { 
							tColor = eraseColor[iy*width+ix];
						}
		
						eraseColor[iy*width+ix] = tColor;
					}

				}
			}
			
			eraseTex.SetPixels(start_x, start_y,  width, height, eraseColor, 0);
			eraseTex.Apply ();
			// The current point becomes the next segment's start, which joins frame-to-frame
			// movement into one continuous stroke.
			from = to;	


			if(isClear == false && canClear ){
				checkClear();
			}
			else if(isFill == false && canFill ){
				checkFill();
			}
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
	
	public bool checkClear(){
		// Samples a grid at tenths of each dimension, and any sampled alpha above 0.02 means the
		// texture is not yet clear. isClear is set first so that a success stops further drawing
		// in Update.
		int wCheck = eraseTex.width/10;
		int hCheck = eraseTex.height/10;
		isClear = true;
		for(int ix=0; ix<eraseTex.width; ix+=wCheck) {
			for(int iy=0; iy<eraseTex.height; iy+=hCheck) {
				if(eraseTex.GetPixel(ix, iy).a > 0.02f){
					isClear=false;
					return false;
				}
			}
		}
		// On success the whole texture is wiped to near-transparent white before the subclass is
		// notified.
		clearEraseTex ();
		Finish_Clear ();
		return true;
	}
	
	public bool checkFill(){
		int wCheck = eraseTex.width/10;
		int hCheck = eraseTex.height/10;
		isFill = true;
		for(int ix=0; ix<eraseTex.width; ix+=wCheck) {
			for(int iy=0; iy<eraseTex.height; iy+=hCheck) {
				// Only texels the cover actually paints are compared, and they must match exactly.
				// Once every sample passes, the full cover is copied in.
				if(coverTex.GetPixel(ix, iy).a > 0.02f && eraseTex.GetPixel(ix, iy) != coverTex.GetPixel(ix, iy)){
					isFill = false;
					return false;
				}
			}
		}

		eraseTex.SetPixels(coverTex.GetPixels());
		eraseTex.Apply ();
		Finish_Fill ();
		return true;
	}

	public abstract bool Check_bool ();
	public abstract void Finish_Fill ();
	public abstract void Finish_Clear ();

	private static Vector2 Normalize (Vector2 p) {
		float dist = p.magnitude;
		return p/dist;
	}

	private static float GaussFalloff (float distance, float inRadius) {
		// Computes 360^(-(d/r)^2.5 - 0.01), clamped to 0..1.
		return Mathf.Clamp01(Mathf.Pow(360, -Mathf.Pow(distance/inRadius, 2.5f)-0.01f));
	}
	
	static Vector2 NearestPointStrict (Vector2 lineStart, Vector2 lineEnd, Vector2 point) {
		Vector2 fullDirection = lineEnd-lineStart;
		// If from equals to, the segment is that one point, which has no direction to normalise.
		if (fullDirection.sqrMagnitude == 0) return lineStart;
		Vector2 lineDirection = Normalize (fullDirection);
		// lineDirection is unit length, so the divisor is 1. Clamping to 0..segment length keeps
		// the result on the segment rather than the infinite line.
		float closestPoint = Vector2.Dot(point-lineStart,lineDirection)/Vector2.Dot (lineDirection,lineDirection);
		return lineStart+Mathf.Clamp(closestPoint,0,fullDirection.magnitude)*lineDirection;
	}
}
