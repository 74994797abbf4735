using UnityEngine;

/// <summary>
/// Holds an on/off state that subclasses extend by overriding TurnOn and TurnOff; Flip calls
/// whichever one switches the current state.
/// </summary>
public class TriggerObject : EgoObject {
	
	protected bool isTurnOn;

	public bool IsTurnOn{
		get{
			return isTurnOn;
		}
	}
	
	public virtual void TurnOn(){
		isTurnOn = true;
	}
	
	public virtual void TurnOff(){
		isTurnOn = false;
	}
	
	public void Flip(){
		if (isTurnOn) {
			TurnOff();
		}else{
			TurnOn();
		}
	}
}
