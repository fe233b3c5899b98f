/*
 * Drives the runner. Holding the primary button on the ground raises the shared _moveSpeed,
 * releasing it lets the speed decay, and the body's horizontal velocity is set from that speed on
 * every frame. When the rewarded-ad flag is 1, a 30-second bonus pins the speed at 20, stretches
 * the collider and makes the body kinematic at a fixed height. _onGround3D publishes a ground
 * state for the 3D animator. Bomb triggers choose between game over and a 1, 5 or 10 point award,
 * based on button state and speed.
 */
using UnityEngine;


public class ChaControl : MonoBehaviour {

	/// <summary>
	/// Shared with the spawners, bombs, HUD and 3D animator; Start resets it to 0.
	/// </summary>
	public static float _moveSpeed;
	public float _jumpForce;

	/// <summary>
	/// Bonus countdown in seconds, where 30 means idle. It is static, so Start does not reset it
	/// and it keeps its value across scene loads.
	/// </summary>
	public static float TimeBegin=30.0f;

	private Rigidbody2D _chaRigidbody2D;

	public bool _onGround;
	/// <summary>
	/// 0 means stopped on the ground, 1 means on the ground while held or still moving, and 2 means
	/// airborne. Update sets it and ChaControl3D reads it.
	/// </summary>
	public static int _onGround3D;
	public LayerMask _selectGround;

	private Collider2D _myCollider;
	private Animator _myAnimator;

	public bool _canDoubleJump;

	public GameObject _SpeedTexture1;
	public GameObject _speedATK;
	public GameObject _speedBonus;

	private float _maxSpeedTexture1;
	private float _z;


	public GameObject _wow;

	public GameObject _score1;
	public GameObject _score5;
	public GameObject _score10;

	public GameObject _EX1;

	/// <summary>
	/// Set to 1 while the ad bonus runs, which turns every bomb contact into a 10-point award
	/// instead of a hazard.
	/// </summary>
	private int _BonusAction;



	/// <summary>
	/// The three speed overlays start hidden, and the speed bar also starts fully transparent.
	/// </summary>
	void Start() {
		_moveSpeed=0;
		_chaRigidbody2D = GetComponent<Rigidbody2D> ();
		_myCollider = GetComponent<BoxCollider2D> ();
		_myAnimator = GetComponent<Animator> ();

		_SpeedTexture1.GetComponent<SpriteRenderer>().enabled=false;
		_SpeedTexture1.GetComponent<SpriteRenderer>().color = new Color(1,1,1,0);

		_speedATK.GetComponent<SpriteRenderer>().enabled=false;

		_speedBonus.GetComponent<SpriteRenderer>().enabled=false;
	}

	void Update() {

		// With no bonus active, TimeBegin stays at 30 and neither branch runs. Once the ad flag is
		// 1, this counts down for about 30 seconds and reapplies the bonus state on every frame.
		if (TimeBegin > 0.0f && UnityRewardAds._paraBonus == 1) {

			TimeBegin -= Time.deltaTime;
			_moveSpeed=20.0f;
			_BonusAction=1;

			_speedBonus.GetComponent<SpriteRenderer>().enabled=true;
			_speedBonus.GetComponent<SpriteRenderer>().color = new Color(1,1,1,0.2f);

			// A 10-unit-tall collider on a kinematic body held at y 0.2 keeps the player level
			// while spanning far more height than the normal 1.05.
			GetComponent<BoxCollider2D> ().size = new Vector2 (0.06f, 10.0f);

			GetComponent<Rigidbody2D> ().bodyType = RigidbodyType2D.Kinematic;

			transform.position = new Vector3 (transform.position.x, 0.2f, transform.position.z);



		} else if (TimeBegin <= 0.0f) {
			// Runs once the countdown reaches 0. It restores the timer to 30, clears the ad flag
			// and bonus state, and returns the collider and body to normal.
			TimeBegin = 30.0f;
	
			UnityRewardAds._paraBonus=0;
			_BonusAction=0;
			_speedBonus.GetComponent<SpriteRenderer>().enabled=false;

			GetComponent<BoxCollider2D> ().size = new Vector2 (0.06f, 1.05f);
	
			
			GetComponent<Rigidbody2D> ().bodyType = RigidbodyType2D.Dynamic;
		

		}



		// The attack overlay shows from speed 15 upward, with alpha equal to speed × 0.02; for
		// example, 0.3 at 15 and 0.4 at 20.
		if (_moveSpeed >= 15.0f) {
			_speedATK.GetComponent<SpriteRenderer>().enabled=true;
			_speedATK.GetComponent<SpriteRenderer>().color = new Color(1,1,1,_moveSpeed * 0.02f);
		}

		if (_moveSpeed < 15.0f) {
			_speedATK.GetComponent<SpriteRenderer>().enabled=false;
			_speedATK.GetComponent<SpriteRenderer>().color = new Color(1,1,1,_moveSpeed * 0.02f);
		}




		// Ground contact is checked fresh on every frame, comparing the box collider against the
		// chosen layers.
		_onGround = Physics2D.IsTouchingLayers (_myCollider, _selectGround);
		
		if (Input.GetMouseButton (0)) {


			if (_onGround) {//true


				_onGround3D=1;

			
   				// Velocity uses the speed from before this frame's increase, and it keeps the
   				// vertical part so gravity still acts.
   				_chaRigidbody2D.velocity = new Vector2 (_moveSpeed, _chaRigidbody2D.velocity.y);//	global velocity

				// Speed grows by 1 per second, so reaching 15 from rest takes about 15 seconds of
				// holding on the ground. The last step can overshoot 20 slightly, after which
				// growth stops. The bar is speed/15 wide with alpha speed × 0.05, which is full at
				// 20.
				if(_moveSpeed>=-1 && _moveSpeed<=20){

				_moveSpeed += 1.0f*Time.deltaTime;//เพิ่มความเร็ว
				
					_SpeedTexture1.GetComponent<SpriteRenderer>().enabled=true;
					_SpeedTexture1.transform.localScale = new Vector3(_moveSpeed/15,1,1);
					_SpeedTexture1.GetComponent<SpriteRenderer>().color = new Color(1,1,1,_moveSpeed*0.05f);
				
				}




			}



			// In the air, speed neither grows nor decays while the button is held.
			if (!_onGround) {//false

				_onGround3D=2;

			}



		} else {
				


			// On release, the runner keeps moving at the current speed while it decays by 1 per
			// second whether grounded or not, so a speed of 20 takes about 20 seconds to run out.
			_chaRigidbody2D.velocity = new Vector2 (_moveSpeed, _chaRigidbody2D.velocity.y);//	global velocity

			// A small negative leftover from the last decay step is clamped to 0 on the ground. If
			// the runner is airborne with no speed, the previous state is left unchanged.
			if (_onGround && _moveSpeed<=0) {

				_moveSpeed=0;

				_onGround3D=0;

			} else if (_onGround && _moveSpeed>0 ) {

				_onGround3D=1;


			}else if (!_onGround && _moveSpeed>0) {
				
				_onGround3D=2;
				
				
				}
			


			if (_moveSpeed >0) {
				_moveSpeed -= 1.0f*Time.deltaTime;//ลดความเร็ว
				
				_SpeedTexture1.GetComponent<SpriteRenderer>().enabled=true;
				_SpeedTexture1.transform.localScale = new Vector3(_moveSpeed/15,1,1);
				_SpeedTexture1.GetComponent<SpriteRenderer>().color = new Color(1,1,1,_moveSpeed*0.05f);


			}
	
	
		}

		_myAnimator.SetBool ("OnGround", _onGround);
		

	}

	void OnTriggerEnter2D (Collider2D _trigger) {
		// Red bomb outside the bonus: touching it while holding ends the game. Touching it after
		// release gives points by speed: below 15 gives 1, 15 to 19 gives 5, and above 19 gives
		// 10.
		if (_trigger.tag == "bomb" && _BonusAction == 0) {
			if(Input.GetMouseButton (0)){
				// SM and GameState are looked up by object name at the moment of contact. The
				// score popups spawn at z -4.
				GameObject.Find ("SM").GetComponent<SM>()._PlayGameOver ();
				GameObject.Find ("GameState").GetComponent<GameState>()._GameOver ();//โดนระเบิด
			} else if(_moveSpeed<15.0f ){
				GameObject.Find ("SM").GetComponent<SM>()._Play1 ();
				B._scoreB +=1;
				Instantiate (_score1, new Vector3(transform.position.x,transform.position.y,-4), _score1.transform.rotation);
			} else if(_moveSpeed>=15.0f && _moveSpeed<=19.0f){
				GameObject.Find ("SM").GetComponent<SM>()._Play5 ();
				B._scoreB +=5;
				Instantiate (_score5, new Vector3(transform.position.x,transform.position.y,-4), _score5.transform.rotation);
			}else if(_moveSpeed>19.0f){
				GameObject.Find ("SM").GetComponent<SM>()._Play10 ();
				B._scoreB +=10;
				Instantiate (_score10, new Vector3(transform.position.x,transform.position.y,-4), _score10.transform.rotation);
			}


		}

		// The green bomb reverses the rule: touching it while holding gives the speed-based award,
		// and touching it after release ends the game.
		if (_trigger.tag == "bombGreen" && _BonusAction == 0) {
			if(Input.GetMouseButton (0)){
				if(_moveSpeed<15.0f ){
					GameObject.Find ("SM").GetComponent<SM>()._Play1 ();
					B._scoreB +=1;
					Instantiate (_score1, new Vector3(transform.position.x,transform.position.y,-4), _score1.transform.rotation);
				} else if(_moveSpeed>=15.0f && _moveSpeed<=19.0f){
					GameObject.Find ("SM").GetComponent<SM>()._Play5 ();
					B._scoreB +=5;
					Instantiate (_score5, new Vector3(transform.position.x,transform.position.y,-4), _score5.transform.rotation);
				}else if(_moveSpeed>19.0f){
					GameObject.Find ("SM").GetComponent<SM>()._Play10 ();
					B._scoreB +=10;
					Instantiate (_score10, new Vector3(transform.position.x,transform.position.y,-4), _score10.transform.rotation);
				}
			}else {
				GameObject.Find ("SM").GetComponent<SM>()._PlayGameOver ();
				GameObject.Find ("GameState").GetComponent<GameState>()._GameOver ();//โดนระเบิด
			}
		}

	

		// && binds tighter than ||, so this matches either bomb tag during the bonus. The two
		// checks above need _BonusAction 0, so only this award applies.
		if (_trigger.tag == "bomb" && _BonusAction == 1 || _trigger.tag == "bombGreen" && _BonusAction == 1) {
			GameObject.Find ("SM").GetComponent<SM>()._Play10 ();
			B._scoreB +=10;
			Instantiate (_score10, new Vector3(transform.position.x,transform.position.y,-4), _score10.transform.rotation);
			
		}

	}

}
