/*
 * Maps the ground state from ChaControl onto the 3D model's Animator. amt is set to 0, 1 or 2 to
 * match the state, and intAmtSoundAnimation is 1 only in state 1. While the button is held in
 * state 1, playback speed rises with the shared move speed.
 */
using UnityEngine;

public class ChaControl3D : MonoBehaviour {
	private Animator _animator;


	void Start () {
		GetComponent<Animator>().SetInteger("amt",0);
		GetComponent<Animator>().SetInteger("intAmtSoundAnimation",0);

	
	}

	void Update () {
		if(Input.GetMouseButton (0)){
	
			if(ChaControl._onGround3D ==1 ){
				GetComponent<Animator>().SetInteger("amt",1);//เดิน
				GetComponent<Animator>().SetInteger("intAmtSoundAnimation",1);
	
					_animator = GetComponent<Animator>();
					// Playback speed is 1 + 10 × moveSpeed × deltaTime, so it depends on frame
					// time. For example, at speed 15 and 60 fps it is 1 + 2.5 = 3.5.
					_animator.speed  = 1+ 10*ChaControl._moveSpeed*Time.deltaTime;
			
			}else if(ChaControl._onGround3D ==2 ){

				GetComponent<Animator>().SetInteger("amt",2);//กระโดด
				GetComponent<Animator>().SetInteger("intAmtSoundAnimation",0);


			}
	
		}
	




		if(!Input.GetMouseButton (0) ){//ไม่ได่กด
		
			if(ChaControl._onGround3D ==0 ){
				GetComponent<Animator>().SetInteger("amt",0);
				GetComponent<Animator>().SetInteger("intAmtSoundAnimation",0);
			}
			
			if(ChaControl._onGround3D ==1 ){
				GetComponent<Animator>().SetInteger("amt",1);
				GetComponent<Animator>().SetInteger("intAmtSoundAnimation",1);
			}
			
			if(ChaControl._onGround3D ==2 ){
				
				GetComponent<Animator>().SetInteger("amt",2);//กระโดด
				GetComponent<Animator>().SetInteger("intAmtSoundAnimation",0);
				
			}
			
			
			// _animator stays null until the first held frame in state 1. After that, released
			// frames only update the speed while it is above 1.
			if(_animator != null && _animator .speed > 1){
				
				_animator = GetComponent<Animator>();
				_animator.speed  = 1+ 10*ChaControl._moveSpeed*Time.deltaTime;
				
				
			}
		
		
		}
			

	
	
	}




}
