/*
 * Lets the player drag a scene object with the mouse and drop it onto a target area. Each drop
 * that lands is handed to the scene's own controller. Unity calls OnMouseDown, then OnMouseDrag on
 * every frame the button stays held, then OnMouseUp. The scene build index
 * (Application.loadedLevel) and the object's name decide which hint sprite is shown, which render
 * order is used, which target rectangle is tested and which controller method runs on a successful
 * drop. A successful drop destroys this component, so the part stays where it was placed.
 * Otherwise OnMouseUp puts the part back at the position stored in the static setPosOnUP when it
 * was picked up.
 */
using UnityEngine;
using System;

/// <summary>
/// Unity only sends the OnMouse callbacks to objects with a collider, so this attribute makes Unity
/// add a BoxCollider2D whenever this script is attached.
/// </summary>
[RequireComponent(typeof(BoxCollider2D))]

public class Drag : MonoBehaviour {
	private float my1;
	private float my2;
	public GameObject Rect1;

	/// <summary>
	/// Raised at the end of OnMouseDown, OnMouseDrag and OnMouseUp, after the scene-specific
	/// handling has run. Each is null-checked first because it may have no subscribers.
	/// </summary>
	public event Action ActionDownEvent;
	public event Action ActionMoveEvent;
	public event Action ActionUpEvent;
	/// <summary>
	/// Static, so one value is shared by every Drag instance. Each OnMouseDown overwrites it with
	/// the grabbed object's position, and OnMouseUp moves the released object back there.
	/// </summary>
	public static Vector2 setPosOnUP;

	/// <summary>
	/// Only its z is read, as the depth passed to ScreenToWorldPoint. Nothing in this class assigns
	/// it, so that depth stays 0 in both OnMouseDown and OnMouseDrag.
	/// </summary>
	private Vector3 screenPoint;
	/// <summary>
	/// World-space distance from the pointer to the object's pivot at the moment of the grab.
	/// Adding it back while dragging stops the object from jumping so that its pivot sits under the
	/// cursor.
	/// </summary>
	private Vector3 offset;
	/// <summary>
	/// Runs once when the button is pressed over this object's collider. It plays the pickup sound
	/// and records the grab offset and the return position. It then lifts the part visually and
	/// shows the scene's hint, and finally raises ActionDownEvent.
	/// </summary>
	void OnMouseDown()
	{
		// GameObject.Find returns null when no active object has that name, so the scene must
		// contain an active PickUpSound with an AudioSource, or this line throws before anything
		// else runs.
		GameObject.Find("PickUpSound").GetComponent<AudioSource>().Play ();

		// Worked example: with the object at (2, 1) and the pointer at world (1.5, 0.5), offset is
		// (0.5, 0.5). OnMouseDrag adds this same offset to each new pointer position.
		offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
		// Must be captured before any dragging moves the object, because OnMouseUp returns the
		// part to exactly this point.
		setPosOnUP = gameObject.transform.position;

		// In scene build index 3 the draggable parts are pipe1 to pipe12. Every pipe branch does
		// the same thing: it shows the indication hint at full alpha, pauses the part's iTween
		// animation, resets its scale and raises its render order.
		if (Application.loadedLevel == 3) {
			if (gameObject.transform.name == "pipe1") {
				GameObject.Find("indication").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 1);
				iTween.Pause (gameObject);
				// Resets scale to 1 on x and y. The Vector2 converts to a Vector3 with z set to 0.
				gameObject.transform.localScale=new Vector2(1,1);
				// Order 10 draws the held part above the placed pipes, which use orders 3 to 14
				// depending on the pipe. On release or on a drop the order is set back to the
				// pipe's own value.
				gameObject.GetComponent<Renderer> ().sortingOrder = 10;
			} 
			else if (gameObject.transform.name == "pipe2") {
				GameObject.Find("indication").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 1);
				iTween.Pause (gameObject);
				gameObject.transform.localScale=new Vector2(1,1);
				gameObject.GetComponent<Renderer> ().sortingOrder = 10;
			} 
			else if (gameObject.transform.name == "pipe3") {
				GameObject.Find("indication").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 1);
				iTween.Pause (gameObject);
				gameObject.transform.localScale=new Vector2(1,1);
				gameObject.GetComponent<Renderer> ().sortingOrder = 10;
			}
			else if (gameObject.transform.name == "pipe4") {
				GameObject.Find("indication").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 1);
				iTween.Pause (gameObject);
				gameObject.transform.localScale=new Vector2(1,1);
				gameObject.GetComponent<Renderer> ().sortingOrder = 10;
			}	
			else if (gameObject.transform.name == "pipe5") {
				GameObject.Find("indication").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 1);
				iTween.Pause (gameObject);
				gameObject.transform.localScale=new Vector2(1,1);
				gameObject.GetComponent<Renderer> ().sortingOrder = 10;
			}
			else if (gameObject.transform.name == "pipe6") {
				GameObject.Find("indication").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 1);
				iTween.Pause (gameObject);
				gameObject.transform.localScale=new Vector2(1,1);
				gameObject.GetComponent<Renderer> ().sortingOrder = 10;
			}	
			else if (gameObject.transform.name == "pipe7") {
				GameObject.Find("indication").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 1);
				iTween.Pause (gameObject);
				gameObject.transform.localScale=new Vector2(1,1);
				gameObject.GetComponent<Renderer> ().sortingOrder = 10;
			}
			else if (gameObject.transform.name == "pipe8") {
				GameObject.Find("indication").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 1);
				iTween.Pause (gameObject);
				gameObject.transform.localScale=new Vector2(1,1);
				gameObject.GetComponent<Renderer> ().sortingOrder = 10;
			}	
			else if (gameObject.transform.name == "pipe9") {
				GameObject.Find("indication").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 1);
				iTween.Pause (gameObject);
				gameObject.transform.localScale=new Vector2(1,1);
				gameObject.GetComponent<Renderer> ().sortingOrder = 10;
			}
			else if (gameObject.transform.name == "pipe10") {
				GameObject.Find("indication").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 1);
				iTween.Pause (gameObject);
				gameObject.transform.localScale=new Vector2(1,1);
				gameObject.GetComponent<Renderer> ().sortingOrder = 10;
			}
			else if (gameObject.transform.name == "pipe11") {
				GameObject.Find("indication").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 1);
				iTween.Pause (gameObject);
				gameObject.transform.localScale=new Vector2(1,1);
				gameObject.GetComponent<Renderer> ().sortingOrder = 10;
			}
			else if (gameObject.transform.name == "pipe12") {
				GameObject.Find("indication").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 1);
				iTween.Pause (gameObject);
				gameObject.transform.localScale=new Vector2(1,1);
				gameObject.GetComponent<Renderer> ().sortingOrder = 10;
			}
		}

		// In scene 4 only the object named Machine reacts. GameManager.Instance.count picks which
		// of the four hints is shown, so a count of 2 lights Indication2. Any count outside 1 to 4
		// shows no hint.
		if (Application.loadedLevel == 4) {
			if (gameObject.transform.name == "Machine") {
				iTween.Pause (gameObject);
				gameObject.transform.localScale=new Vector2(1,1);
				gameObject.GetComponent<Renderer> ().sortingOrder = 10;
				if(GameManager.Instance.count==1)
				{
					GameObject.Find("Indication1").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 1);
				}
				if(GameManager.Instance.count==2)
				{
					GameObject.Find("Indication2").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 1);
				}
				if(GameManager.Instance.count==3)
				{
					GameObject.Find("Indication3").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 1);
				}
				if(GameManager.Instance.count==4)
				{
					GameObject.Find("Indication4").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 1);
				}
			}
		}
		// In scene 5 each named part shows the single shared Indication hint. The part names only
		// select a branch here; every branch does the same work.
		if (Application.loadedLevel == 5) {
			if (gameObject.transform.name == "handle") {
				GameObject.Find("Indication").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 1);
				iTween.Pause (gameObject);
				gameObject.transform.localScale=new Vector2(1,1);
				gameObject.GetComponent<Renderer> ().sortingOrder = 10;
			} 
			else if (gameObject.transform.name == "Seat") {
				GameObject.Find("Indication").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 1);
				iTween.Pause (gameObject);
				gameObject.transform.localScale=new Vector2(1,1);
				gameObject.GetComponent<Renderer> ().sortingOrder = 10;
			} 
			else if (gameObject.transform.name == "Fmudguard") {
				GameObject.Find("Indication").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 1);
				iTween.Pause (gameObject);
				gameObject.transform.localScale=new Vector2(1,1);
				gameObject.GetComponent<Renderer> ().sortingOrder = 10;
			}
			else if (gameObject.transform.name == "Bmudguard") {
				GameObject.Find("Indication").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 1);
				iTween.Pause (gameObject);
				gameObject.transform.localScale=new Vector2(1,1);
				gameObject.GetComponent<Renderer> ().sortingOrder = 10;
			}	
			else if (gameObject.transform.name == "Ftyre") {
				GameObject.Find("Indication").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 1);
				iTween.Pause (gameObject);
				gameObject.transform.localScale=new Vector2(1,1);
				gameObject.GetComponent<Renderer> ().sortingOrder = 10;
			} 
			else if (gameObject.transform.name == "Btyre") {
				GameObject.Find("Indication").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 1);
				iTween.Pause (gameObject);
				gameObject.transform.localScale=new Vector2(1,1);
				gameObject.GetComponent<Renderer> ().sortingOrder = 10;
			}
			else if (gameObject.transform.name == "Rod") {
				GameObject.Find("Indication").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 1);
				iTween.Pause (gameObject);
				gameObject.transform.localScale=new Vector2(1,1);
				gameObject.GetComponent<Renderer> ().sortingOrder = 10;
			}	
			else if (gameObject.transform.name == "Bseat") {
				GameObject.Find("Indication").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 1);
				iTween.Pause (gameObject);
				gameObject.transform.localScale=new Vector2(1,1);
				gameObject.GetComponent<Renderer> ().sortingOrder = 10;
			}
			else if (gameObject.transform.name == "Light1") {
				GameObject.Find("Indication").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 1);
				iTween.Pause (gameObject);
				gameObject.transform.localScale=new Vector2(1,1);
				gameObject.GetComponent<Renderer> ().sortingOrder = 10;
			}
			else if (gameObject.transform.name == "Light2") {
				GameObject.Find("Indication").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 1);
				iTween.Pause (gameObject);
				gameObject.transform.localScale=new Vector2(1,1);
				gameObject.GetComponent<Renderer> ().sortingOrder = 10;
			}	
			else if (gameObject.transform.name == "Gear") {
				GameObject.Find("Indication").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 1);
				iTween.Pause (gameObject);
				gameObject.transform.localScale=new Vector2(1,1);
				gameObject.GetComponent<Renderer> ().sortingOrder = 10;
			}
			else if (gameObject.transform.name == "Paddle1") {
				GameObject.Find("Indication").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 1);
				iTween.Pause (gameObject);
				gameObject.transform.localScale=new Vector2(1,1);
				gameObject.GetComponent<Renderer> ().sortingOrder = 10;
			}
			else if (gameObject.transform.name == "Paddle2") {
				GameObject.Find("Indication").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 1);
				iTween.Pause (gameObject);
				gameObject.transform.localScale=new Vector2(1,1);
				gameObject.GetComponent<Renderer> ().sortingOrder = 10;
			}
		}
		// Scene 6 has no name check, so any object carrying this component shows the hint and is
		// lifted.
		if (Application.loadedLevel == 6) {
			GameObject.Find("Indication").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 1);
			iTween.Pause (gameObject);
			gameObject.transform.localScale=new Vector2(1,1);
			gameObject.GetComponent<Renderer> ().sortingOrder = 10;
		}
		if (ActionDownEvent != null) 
		{
			ActionDownEvent ();
		} 
	}

	/// <summary>
	/// Unity calls this on every frame while the button stays held after a press on this object. It
	/// moves the object with the pointer, then tests the object's new position against the scene's
	/// target rectangle. If the position is inside, it finishes the drop for that part.
	/// </summary>
	void OnMouseDrag()
	{
		// Uses the same z depth as OnMouseDown, so the offset stored there still lines up with the
		// pointer.
		Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
		Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
		// The object position is updated before the target tests. The tests below therefore use
		// where the part now is, not where the pointer is.
		gameObject.transform.position = curPosition;
		// The drop test needs curPosition strictly inside the Renderer bounds of the object named
		// rect1. Worked example: with bounds x from -1 to 1, a position at x = 1 fails because the
		// compare is strict. GameObject.Find runs again for each of the four compares.
		if (Application.loadedLevel == 3) {

			if (curPosition.x > GameObject.Find ("rect1").GetComponent<Renderer> ().bounds.min.x) {
				if (curPosition.x < GameObject.Find ("rect1").GetComponent<Renderer> ().bounds.max.x) {
					if (curPosition.y > GameObject.Find ("rect1").GetComponent<Renderer> ().bounds.min.y) {
						if (curPosition.y < GameObject.Find ("rect1").GetComponent<Renderer> ().bounds.max.y) {
							// Each pipe gets its own render order when placed: pipe n gets order n
							// + 2, from pipe1 at 3 to pipe12 at 14. This stacks later pipes above
							// earlier ones.
							if (gameObject.transform.name == "pipe1") {
								GameObject.Find("indication").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
								// Unity applies Destroy at the end of the frame. After that, no
								// more drag or release callbacks reach this component, so the
								// placed pipe is not snapped back to setPosOnUP.
								Destroy (gameObject.GetComponent<Drag> ());
								gameObject.GetComponent<Renderer> ().sortingOrder = 3;
								// Tells the scene controller that one pipe has landed. This runs
								// on the same frame the component is scheduled for removal.
								GameObject.Find("WeldingScene").GetComponent<MakeFrame>().placePipes();
							}
							else if (gameObject.transform.name == "pipe2") {
							
								GameObject.Find("indication").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
								Destroy (gameObject.GetComponent<Drag> ());
								gameObject.GetComponent<Renderer> ().sortingOrder = 4;
								GameObject.Find("WeldingScene").GetComponent<MakeFrame>().placePipes();
							} else if (gameObject.transform.name == "pipe3") {
							
								GameObject.Find("indication").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
								Destroy (gameObject.GetComponent<Drag> ());
								gameObject.GetComponent<Renderer> ().sortingOrder = 5;
								GameObject.Find("WeldingScene").GetComponent<MakeFrame>().placePipes();
							} else if (gameObject.transform.name == "pipe4") {
							
								GameObject.Find("indication").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
								Destroy (gameObject.GetComponent<Drag> ());
								gameObject.GetComponent<Renderer> ().sortingOrder = 6;
								GameObject.Find("WeldingScene").GetComponent<MakeFrame>().placePipes();
							} else if (gameObject.transform.name == "pipe5") {
							
								GameObject.Find("indication").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
								Destroy (gameObject.GetComponent<Drag> ());
								gameObject.GetComponent<Renderer> ().sortingOrder = 7;
								GameObject.Find("WeldingScene").GetComponent<MakeFrame>().placePipes();
							} else if (gameObject.transform.name == "pipe6") {
							
								GameObject.Find("indication").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
								Destroy (gameObject.GetComponent<Drag> ());
								gameObject.GetComponent<Renderer> ().sortingOrder = 8;
								GameObject.Find("WeldingScene").GetComponent<MakeFrame>().placePipes();
							} else if (gameObject.transform.name == "pipe7") {
							
								GameObject.Find("indication").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
								Destroy (gameObject.GetComponent<Drag> ());
								gameObject.GetComponent<Renderer> ().sortingOrder = 9;
								GameObject.Find("WeldingScene").GetComponent<MakeFrame>().placePipes();
							} else if (gameObject.transform.name == "pipe8") {
							
								GameObject.Find("indication").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
								Destroy (gameObject.GetComponent<Drag> ());
								gameObject.GetComponent<Renderer> ().sortingOrder = 10;
								GameObject.Find("WeldingScene").GetComponent<MakeFrame>().placePipes();
							} else if (gameObject.transform.name == "pipe9") {
							
								GameObject.Find("indication").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
								Destroy (gameObject.GetComponent<Drag> ());
								gameObject.GetComponent<Renderer> ().sortingOrder = 11;
								GameObject.Find("WeldingScene").GetComponent<MakeFrame>().placePipes();
							} else if (gameObject.transform.name == "pipe10") {
							
								GameObject.Find("indication").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
								Destroy (gameObject.GetComponent<Drag> ());
								gameObject.GetComponent<Renderer> ().sortingOrder = 12;
								GameObject.Find("WeldingScene").GetComponent<MakeFrame>().placePipes();
							} else if (gameObject.transform.name == "pipe11") {
							
								GameObject.Find("indication").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
								Destroy (gameObject.GetComponent<Drag> ());
								gameObject.GetComponent<Renderer> ().sortingOrder = 13;
								GameObject.Find("WeldingScene").GetComponent<MakeFrame>().placePipes();
							} else if (gameObject.transform.name == "pipe12") {
							
								GameObject.Find("indication").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
								Destroy (gameObject.GetComponent<Drag> ());
								gameObject.GetComponent<Renderer> ().sortingOrder = 14;
								GameObject.Find("WeldingScene").GetComponent<MakeFrame>().placePipes();
							}
						}

					}
				} 
			}
		}
	
		
		// Scene 4 has four targets, rect1 to rect4, which must be used in order, and count says
		// which target is the active one. inTarget records that one target has already handled
		// this frame, so the checks after it are skipped.
		if (Application.loadedLevel == 4) {
			bool inTarget = false;
			
			if (curPosition.x > GameObject.Find ("rect1").GetComponent<Renderer> ().bounds.min.x) {
				if (curPosition.x < GameObject.Find ("rect1").GetComponent<Renderer> ().bounds.max.x) {
					if (curPosition.y > GameObject.Find ("rect1").GetComponent<Renderer> ().bounds.min.y) {
						if (curPosition.y < GameObject.Find ("rect1").GetComponent<Renderer> ().bounds.max.y) {
							// A hit counts only when count matches this rectangle's step. Dropping
							// into rect2 while count is 1 does nothing.
							if (GameManager.Instance.count == 1) {
								if (gameObject.transform.name == "Machine") {
									GameObject.Find ("Indication1").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
									// Moving count to the next step is what enables the next
									// rectangle and hint on the next pickup.
									GameManager.Instance.count += 1;
									Destroy (gameObject.GetComponent<Drag> ());
									// Stop, not Pause, so the Resume call in OnMouseUp has no
									// animation to restart after the Machine is placed.
									iTween.Stop (gameObject);
									gameObject.GetComponent<Renderer> ().sortingOrder = 3;
									GameObject.Find ("Welding").GetComponent<TightingNuts> ().placeNut ();

								}
								// Set even when the dragged object is not the Machine, so a
								// matching count inside rect1 always blocks the checks on the
								// other rectangles for this frame.
								inTarget = true;
							}
						}
					}
				} 
			}
			// Worked example: count is 1 and the Machine is inside rect1. The block above raises
			// count to 2 and sets inTarget. If the rect2 check were not gated by inTarget, it
			// would see count 2 on the same call and could handle a second step at once.
			if (!inTarget && curPosition.x > GameObject.Find ("rect2").GetComponent<Renderer> ().bounds.min.x) {
				if (curPosition.x < GameObject.Find ("rect2").GetComponent<Renderer> ().bounds.max.x) {
					if (curPosition.y > GameObject.Find ("rect2").GetComponent<Renderer> ().bounds.min.y) {
						if (curPosition.y < GameObject.Find ("rect2").GetComponent<Renderer> ().bounds.max.y) {
							if (GameManager.Instance.count == 2) {
								if (gameObject.transform.name == "Machine") {
									GameObject.Find ("Indication2").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
									GameManager.Instance.count += 1;
									Destroy (gameObject.GetComponent<Drag> ());
									iTween.Stop (gameObject);
									gameObject.GetComponent<Renderer> ().sortingOrder = 3;
									GameObject.Find ("Welding").GetComponent<TightingNuts> ().placeNut ();
								}
								inTarget = true;
							}
						}
					}
				} 
			}
			if (!inTarget && curPosition.x > GameObject.Find ("rect3").GetComponent<Renderer> ().bounds.min.x) {
				if (curPosition.x < GameObject.Find ("rect3").GetComponent<Renderer> ().bounds.max.x) {
					if (curPosition.y > GameObject.Find ("rect3").GetComponent<Renderer> ().bounds.min.y) {
						if (curPosition.y < GameObject.Find ("rect3").GetComponent<Renderer> ().bounds.max.y) {
							if (GameManager.Instance.count == 3) {
								if (gameObject.transform.name == "Machine") {
									GameObject.Find ("Indication3").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
									GameManager.Instance.count += 1;
									Destroy (gameObject.GetComponent<Drag> ());
									iTween.Stop (gameObject);
									gameObject.GetComponent<Renderer> ().sortingOrder = 3;
									GameObject.Find ("Welding").GetComponent<TightingNuts> ().placeNut ();
								}
								inTarget = true;
							}
						}
					}
				}
			}
			if (!inTarget && curPosition.x > GameObject.Find ("rect4").GetComponent<Renderer> ().bounds.min.x) {
				if (curPosition.x < GameObject.Find ("rect4").GetComponent<Renderer> ().bounds.max.x) {
					if (curPosition.y > GameObject.Find ("rect4").GetComponent<Renderer> ().bounds.min.y) {
						if (curPosition.y < GameObject.Find ("rect4").GetComponent<Renderer> ().bounds.max.y) {
							// The final step does not raise count. It stays at 4 after the last
							// placement.
							if (GameManager.Instance.count == 4) {
								if (gameObject.transform.name == "Machine") {
									GameObject.Find ("Indication4").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
									Destroy (gameObject.GetComponent<Drag> ());
									iTween.Stop (gameObject);
									gameObject.GetComponent<Renderer> ().sortingOrder = 3;
									GameObject.Find ("Welding").GetComponent<TightingNuts> ().placeNut ();
								}
							}
						}
					}
				}
			}
		}
		// Scene 5 has one target named rect, and any listed part may be dropped into it in any
		// order. Placed orders are set per part: handle 2, Seat 3, the mudguards, tyres and
		// Paddle1 1, Rod 8, Bseat 9, Light1 10, Light2 11, Gear 12, Paddle2 14.
		if (Application.loadedLevel == 5) {
			
			if (curPosition.x > GameObject.Find ("rect").GetComponent<Renderer> ().bounds.min.x) {
				if (curPosition.x < GameObject.Find ("rect").GetComponent<Renderer> ().bounds.max.x) {
					if (curPosition.y > GameObject.Find ("rect").GetComponent<Renderer> ().bounds.min.y) {
						if (curPosition.y < GameObject.Find ("rect").GetComponent<Renderer> ().bounds.max.y) {
							if (gameObject.transform.name == "handle") {
								GameObject.Find("Indication").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
								Destroy (gameObject.GetComponent<Drag> ());
								gameObject.GetComponent<Renderer> ().sortingOrder = 2;
								GameObject.Find("Assembly").GetComponent<AssemblyScript>().placePart();
							} 
							else if (gameObject.transform.name == "Seat") {
								GameObject.Find("Indication").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
								Destroy (gameObject.GetComponent<Drag> ());
								gameObject.GetComponent<Renderer> ().sortingOrder = 3;
								GameObject.Find("Assembly").GetComponent<AssemblyScript>().placePart();
							} 
							else if (gameObject.transform.name == "Fmudguard") {
								GameObject.Find("Indication").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
								Destroy (gameObject.GetComponent<Drag> ());
								gameObject.GetComponent<Renderer> ().sortingOrder = 1;
								GameObject.Find("Assembly").GetComponent<AssemblyScript>().placePart();
							}
							else if (gameObject.transform.name == "Bmudguard") {
								GameObject.Find("Indication").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
								Destroy (gameObject.GetComponent<Drag> ());
								gameObject.GetComponent<Renderer> ().sortingOrder = 1;
								GameObject.Find("Assembly").GetComponent<AssemblyScript>().placePart();
							}	
							else if (gameObject.transform.name == "Ftyre") {
								GameObject.Find("Indication").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
								Destroy (gameObject.GetComponent<Drag> ());
								// In the tyre branches placePart runs before the render order is
								// set. In the other branches it runs after.
								GameObject.Find("Assembly").GetComponent<AssemblyScript> ().placePart ();
								gameObject.GetComponent<Renderer> ().sortingOrder = 1;
							} 
							else if (gameObject.transform.name == "Btyre") {
								GameObject.Find("Indication").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
								Destroy (gameObject.GetComponent<Drag> ());
								GameObject.Find("Assembly").GetComponent<AssemblyScript> ().placePart ();
								gameObject.GetComponent<Renderer> ().sortingOrder = 1;
							}
							else if (gameObject.transform.name == "Rod") {
								GameObject.Find("Indication").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
								Destroy (gameObject.GetComponent<Drag> ());
								gameObject.GetComponent<Renderer> ().sortingOrder = 8;
								GameObject.Find("Assembly").GetComponent<AssemblyScript>().placePart();
							}	
							else if (gameObject.transform.name == "Bseat") {
								GameObject.Find("Indication").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
								Destroy (gameObject.GetComponent<Drag> ());
								gameObject.GetComponent<Renderer> ().sortingOrder = 9;
								GameObject.Find("Assembly").GetComponent<AssemblyScript>().placePart();
							}
							else if (gameObject.transform.name == "Light1") {
								GameObject.Find("Indication").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
								Destroy (gameObject.GetComponent<Drag> ());
								gameObject.GetComponent<Renderer> ().sortingOrder = 10;
								GameObject.Find("Assembly").GetComponent<AssemblyScript>().placePart();
							}
							else if (gameObject.transform.name == "Light2") {
								GameObject.Find("Indication").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
								Destroy (gameObject.GetComponent<Drag> ());
								gameObject.GetComponent<Renderer> ().sortingOrder = 11;
								GameObject.Find("Assembly").GetComponent<AssemblyScript>().placePart();
							}	
							else if (gameObject.transform.name == "Gear") {
								GameObject.Find("Indication").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
								Destroy (gameObject.GetComponent<Drag> ());
								gameObject.GetComponent<Renderer> ().sortingOrder = 12;
								GameObject.Find("Assembly").GetComponent<AssemblyScript>().placePart();
							}
							else if (gameObject.transform.name == "Paddle1") {
								GameObject.Find("Indication").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
								Destroy (gameObject.GetComponent<Drag> ());
								gameObject.GetComponent<Renderer> ().sortingOrder = 1;
								GameObject.Find("Assembly").GetComponent<AssemblyScript>().placePart();
							}
							else if (gameObject.transform.name == "Paddle2") {
								GameObject.Find("Indication").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
								Destroy (gameObject.GetComponent<Drag> ());
								gameObject.GetComponent<Renderer> ().sortingOrder = 14;
								GameObject.Find("Assembly").GetComponent<AssemblyScript>().placePart();
							}
						}

					}
				} 
			}
		}
		// As in OnMouseDown, scene 6 checks no name, so any dragged object whose position falls
		// inside rect triggers the packing step.
		if (Application.loadedLevel == 6) {
			if (curPosition.x > GameObject.Find ("rect").GetComponent<Renderer> ().bounds.min.x) {
				if (curPosition.x < GameObject.Find ("rect").GetComponent<Renderer> ().bounds.max.x) {
					if (curPosition.y > GameObject.Find ("rect").GetComponent<Renderer> ().bounds.min.y) {
						if (curPosition.y < GameObject.Find ("rect").GetComponent<Renderer> ().bounds.max.y) {
							GameObject.Find("Indication").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
							Destroy (gameObject.GetComponent<Drag> ());
							gameObject.GetComponent<Renderer> ().sortingOrder = 3;
							// Hands control to the Ending component on the Packing object once the
							// item lands.
							GameObject.Find("Packing").GetComponent<Ending>().Packing();
						}

					}
				} 
			}
		}

		// Raised on every drag frame, including the frame on which the part was placed.
		if (ActionMoveEvent != null) 
		{
			ActionMoveEvent ();
		} 

	}


	/// <summary>
	/// Runs when the button is released after a press on this object, unless a successful drop
	/// already destroyed this component. It plays the drop sound, hides the hint, resumes the
	/// paused animation, sets the part's resting render order and snaps the part back to
	/// setPosOnUP.
	/// </summary>
	void OnMouseUp()
	{
		// Needs an active DropSound object with an AudioSource, or this line throws and the
		// snap-back below never runs.
		GameObject.Find ("DropSound").GetComponent<AudioSource>().Play ();


		// Each pipe gets back the same n + 2 render order it would get when placed, so a released
		// pipe keeps its layer among the other pipes.
		if (Application.loadedLevel == 3) {
			if (gameObject.transform.name == "pipe1") {
				GameObject.Find("indication").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
				// Restarts the iTween animation paused in OnMouseDown.
				iTween.Resume (gameObject);
				gameObject.GetComponent<Renderer> ().sortingOrder = 3;
			} 
			else if (gameObject.transform.name == "pipe2") {
				GameObject.Find("indication").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
				iTween.Resume (gameObject);
				gameObject.GetComponent<Renderer> ().sortingOrder = 4;
			} 
			else if (gameObject.transform.name == "pipe3") {
				GameObject.Find("indication").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
				iTween.Resume (gameObject);
				gameObject.GetComponent<Renderer> ().sortingOrder = 5;
			}
			else if (gameObject.transform.name == "pipe4") {
				GameObject.Find("indication").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
				iTween.Resume (gameObject);
				gameObject.GetComponent<Renderer> ().sortingOrder = 6;
			}	
			else if (gameObject.transform.name == "pipe5") {
				GameObject.Find("indication").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
				iTween.Resume (gameObject);
				gameObject.GetComponent<Renderer> ().sortingOrder = 7;
			}
			else if (gameObject.transform.name == "pipe6") {
				GameObject.Find("indication").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
				iTween.Resume (gameObject);
				gameObject.GetComponent<Renderer> ().sortingOrder = 8;
			}	
			else if (gameObject.transform.name == "pipe7") {
				GameObject.Find("indication").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
				iTween.Resume (gameObject);
				gameObject.GetComponent<Renderer> ().sortingOrder = 9;
			}
			else if (gameObject.transform.name == "pipe8") {
				GameObject.Find("indication").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
				iTween.Resume (gameObject);
				gameObject.GetComponent<Renderer> ().sortingOrder = 10;
			}	
			else if (gameObject.transform.name == "pipe9") {
				GameObject.Find("indication").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
				iTween.Resume (gameObject);
				gameObject.GetComponent<Renderer> ().sortingOrder = 11;
			}
			else if (gameObject.transform.name == "pipe10") {
				GameObject.Find("indication").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
				iTween.Resume (gameObject);
				gameObject.GetComponent<Renderer> ().sortingOrder = 12;
			}
			else if (gameObject.transform.name == "pipe11") {
				GameObject.Find("indication").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
				iTween.Resume (gameObject);
				gameObject.GetComponent<Renderer> ().sortingOrder = 13;
			}
			else if (gameObject.transform.name == "pipe12") {
				GameObject.Find("indication").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
				iTween.Resume (gameObject);
				gameObject.GetComponent<Renderer> ().sortingOrder = 14;
			}
		}

		// The hint of the current step, Indication1 to Indication4, is hidden here.
		if (Application.loadedLevel == 4) {
			// Hides the hint for whichever step count points at. This is usually the hint
			// OnMouseDown showed, because count only changes on a successful drop, and a
			// successful drop removes this component.
			if (gameObject.transform.name == "Machine") {
				iTween.Resume (gameObject);
				gameObject.GetComponent<Renderer> ().sortingOrder = 3;


				// Counts outside 1 to 4 leave every hint as it is.
				if (GameManager.Instance.count == 1) {
					GameObject.Find ("Indication1").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
				}
				else if (GameManager.Instance.count == 2) {
					GameObject.Find ("Indication2").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
				}
				else if (GameManager.Instance.count == 3) {
					GameObject.Find ("Indication3").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
				}
				else if (GameManager.Instance.count == 4) {
					GameObject.Find ("Indication4").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
				}
			}
		}	
		// The resting orders set here differ from the placed orders for several parts. Worked
		// example: handle rests at 4 after release but is placed at 2, and Gear rests at 15 but is
		// placed at 12.
		if (Application.loadedLevel == 5) {
			if (gameObject.transform.name == "handle") {
				GameObject.Find("Indication").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
				iTween.Resume (gameObject);
				gameObject.GetComponent<Renderer> ().sortingOrder = 4;
			} 
			else if (gameObject.transform.name == "Seat") {
				GameObject.Find("Indication").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
				iTween.Resume (gameObject);
				gameObject.GetComponent<Renderer> ().sortingOrder = 4;
			} 
			else if (gameObject.transform.name == "Fmudguard") {
				GameObject.Find("Indication").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
				iTween.Resume (gameObject);
				gameObject.GetComponent<Renderer> ().sortingOrder = 4;
			}
			else if (gameObject.transform.name == "Bmudguard") {
				GameObject.Find("Indication").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
				iTween.Resume (gameObject);
				gameObject.GetComponent<Renderer> ().sortingOrder = 4;
			}	
			else if (gameObject.transform.name == "Ftyre") {
				GameObject.Find("Indication").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
				iTween.Resume (gameObject);
				gameObject.GetComponent<Renderer> ().sortingOrder = 1;
			} 
			else if (gameObject.transform.name == "Btyre") {
				GameObject.Find("Indication").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
				iTween.Resume (gameObject);
				gameObject.GetComponent<Renderer> ().sortingOrder = 1;
			}
			else if (gameObject.transform.name == "Rod") {
				GameObject.Find("Indication").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
				iTween.Resume (gameObject);
				gameObject.GetComponent<Renderer> ().sortingOrder = 13;
			}	
			else if (gameObject.transform.name == "Bseat") {
				GameObject.Find("Indication").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
				iTween.Resume (gameObject);
				gameObject.GetComponent<Renderer> ().sortingOrder = 7;
			}
			else if (gameObject.transform.name == "Light1") {
				GameObject.Find("Indication").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
				iTween.Resume (gameObject);
				gameObject.GetComponent<Renderer> ().sortingOrder = 2;
			}
			else if (gameObject.transform.name == "Light2") {
				GameObject.Find("Indication").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
				iTween.Resume (gameObject);
				gameObject.GetComponent<Renderer> ().sortingOrder = 2;
			}	
			else if (gameObject.transform.name == "Gear") {
				GameObject.Find("Indication").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
				iTween.Resume (gameObject);
				gameObject.GetComponent<Renderer> ().sortingOrder = 15;
			}
			else if (gameObject.transform.name == "Paddle1") {
				GameObject.Find("Indication").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
				iTween.Resume (gameObject);
				gameObject.GetComponent<Renderer> ().sortingOrder = 1;
			}
			else if (gameObject.transform.name == "Paddle2") {
				GameObject.Find("Indication").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
				iTween.Resume (gameObject);
				gameObject.GetComponent<Renderer> ().sortingOrder = 16;
			}
		}
		// Only an object named Cycle is reset here. Any other dragged object in scene 6 keeps the
		// hint visible and still has its paused animation.
		if (Application.loadedLevel == 6) {
			if (gameObject.transform.name == "Cycle") {
				GameObject.Find("Indication").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
				iTween.Resume (gameObject);
				gameObject.GetComponent<Renderer> ().sortingOrder = 3;
			}

		}
		// Makes the cursor visible on every release, whatever the scene or part.
		Cursor.visible = true;
		// Every release that reaches this method sends the part back to its pickup point. Only a
		// drop that destroyed the component on an earlier frame leaves the part where it landed.
		gameObject.transform.position = setPosOnUP;
		// Subscribers run after the part is back at setPosOnUP, so they see its pickup position,
		// not where it was released.
		if (ActionUpEvent != null)
			
		{
			ActionUpEvent ();
		}
	}
}
