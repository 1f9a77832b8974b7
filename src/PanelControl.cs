/*
 * Base pager that slides its transform 12.2 units out and then back in from the opposite side, 10
 * steps each way with rate seconds per step. moving blocks overlapping page turns. Subclasses
 * override NextPage and PrevPage to update content and then call the base.
 */
using UnityEngine;
using System.Collections;
 
public class PanelControl : MonoBehaviour
{
	public float rate = .01f;
	
	protected bool moving;
	
	public virtual void PrevPage() {
		if (moving) return;
		StartCoroutine(PrevPage2());
	}
	
	public virtual void NextPage() {
		if (moving) return;
		StartCoroutine(NextPage2());
	}
	
    private IEnumerator NextPage2() {
    
		var currentPosition = transform.position;
		// The next page leaves to the left.
		var finPosition = new Vector3(currentPosition.x-12.2f, currentPosition.y, currentPosition.z);
		moving = true;
  
		for (int i = 1; i <= 10; i++){
			transform.position = Vector3.Lerp(currentPosition, finPosition, i/10.0f);
			yield return new WaitForSeconds(rate);
			
		}
 		
		// The second half starts 12.2 units to the right of the original spot and slides back, so
		// the panel ends where it began.
		finPosition = currentPosition;
		currentPosition = new Vector3(finPosition.x+12.2f,finPosition.y,finPosition.z);
		transform.position = currentPosition;
		yield return new WaitForSeconds(rate);
		
		for (int i = 1; i <= 10; i++){
			transform.position = Vector3.Lerp(currentPosition, finPosition, i/10.0f);
			yield return new WaitForSeconds(rate);
		}
		// moving clears only after both halves. With rate .01 that is about 21 waits, roughly 0.21
		// s.
		moving = false;
	}
 
    private IEnumerator PrevPage2() {
    
		var currentPosition = transform.position;
		// The previous page leaves to the right and comes back from the left.
		var finPosition = new Vector3(currentPosition.x+12.2f, currentPosition.y, currentPosition.z);
  		moving = true;
		for (int i = 1; i <= 10; i++){
			transform.position = Vector3.Lerp(currentPosition, finPosition, i/10.0f);
			yield return new WaitForSeconds(rate);
		}
 
		finPosition = currentPosition;
		currentPosition = new Vector3(finPosition.x-12.2f,finPosition.y,finPosition.z);
		transform.position = currentPosition;
		yield return new WaitForSeconds(rate);
		
		for (int i = 1; i <= 10; i++){
			transform.position = Vector3.Lerp(currentPosition, finPosition, i/10.0f);
			yield return new WaitForSeconds(rate);
		}
		moving = false;
	}	
}
