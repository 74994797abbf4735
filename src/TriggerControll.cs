/*
 * Relays its own on/off state to other triggers. Turning on fires once (unless multiTrigger) and
 * turns on each turnOns entry, after turnOnDelay if set. It can also schedule its own TurnOff
 * after closeTime. Turning off turns off each turnOffs entry, after turnOffDelay. Each transition
 * first cancels pending SetOn, SetOff and close calls, so only the latest one takes effect. With
 * resetWhenRevive, ResetState clears the state and switches the turnOns targets off.
 */
using UnityEngine;

public class TriggerControll : TriggerObject {
	public TriggerObject[] turnOns;
	public TriggerObject[] turnOffs;
	public float turnOnDelay=0;
	public float turnOffDelay=0;
	public float closeTime=0;
	
	public bool resetWhenRevive;
	
	public bool multiTrigger;
	
	protected bool isTriggerIn = false;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public override void TurnOn(){
		// base.TurnOn sets isTurnOn even when a repeat is ignored below.
		base.TurnOn ();
		if(isTriggerIn&&!multiTrigger)return;
		isTriggerIn =  true;
		Marked();
		CloseInvoke();
		if(turnOnDelay>0){
			Invoke("SetOn",turnOnDelay);
		}else SetOn();
		
	}
	
	public override void TurnOff ()
	{
		base.TurnOff ();
		if(!isTriggerIn)return;
		isTriggerIn  = false;
		CloseInvoke();
		if(turnOffDelay>0){
			Invoke("SetOff",turnOffDelay);
		}else SetOff();
	}
	
	public override void ResetState ()
	{
		base.ResetState ();
		if(resetWhenRevive){
			isTriggerIn  = false;
			CloseInvoke();
			SetReset();
		}
	}
	
	void SetOn(){
		for (int i = 0,j=turnOns.Length; i < j; i++) {
			TriggerObject trigger = turnOns[i];
			trigger.TurnOn();
		}
		// The close timer restarts each time targets are switched on, so it counts from then, not
		// from TurnOn.
		ReInvokeClose();
	}
	
	void SetOff(){
		for (int i = 0,j=turnOffs.Length; i < j; i++) {
			TriggerObject trigger = turnOffs[i];
			trigger.TurnOff();
		}
	}
	
	void SetReset(){
		for (int i = 0,j=turnOns.Length; i < j; i++) {
			TriggerObject trigger = turnOns[i];
			// Switches off the turnOns targets, not turnOffs, undoing what SetOn did.
			trigger.TurnOff();
		}
	}
	
	protected void ReInvokeClose(){
		if(closeTime>0){
			StopInvokeClose();
			// Invoke by name calls the overridden TurnOff, so the close also runs SetOff.
			Invoke("TurnOff",closeTime);
		}
	}
	protected void StopInvokeClose(){
		CancelInvoke("TurnOff");
	}
	
	void CloseInvoke(){
		CancelInvoke("SetOn");
		CancelInvoke("SetOff");
		CancelInvoke("TurnOff");
	}
}
