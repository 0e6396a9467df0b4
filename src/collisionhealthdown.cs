/*
 * Reacts to the player car's collisions and trigger entries. It reports damage, water game-over
 * and level completion by sending messages to the object named "Broadcaster". Triggers also unlock
 * levels, start two named cars' movers, and retarget the police car's arrow.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class collisionhealthdown : MonoBehaviour
{
    public Transform point1;
    public Transform finishingline;
    public bool detectcollision=true;
    void Start()
    {
        
    }

   

    void Update()
    {

    }
    public void OnCollisionEnter(Collision collision)
    {
        if (collision.collider.tag == "path")
        {
            // Clearing detectcollision here, with DecreaseLife setting it back after three
            // seconds, limits path hits to one bar decrease per three seconds.
            if (detectcollision)
            {
              GameObject.Find("Broadcaster").SendMessage("DecreaseBar");
              detectcollision=false;
               StartCoroutine("DecreaseLife");
            }
            
            
        }
        if(collision.collider.tag == "trafficcar"){
        	 GameObject.Find("Broadcaster").SendMessage("DecreaseBar");
        	// Pausing the traffic car's mover and making its body kinematic stops it driving on
        	// and being pushed by physics.
        	collision.collider.GetComponent<hoMove>().Pause();
            collision.collider.GetComponent<Rigidbody>().isKinematic=true;
 
    	}

        if (collision.collider.tag == "water")
        {
            GameObject.Find("Broadcaster").SendMessage("WaterGameOver");
        }
    }
    /// <summary>
    /// Waits three seconds, then allows path collisions to count again.
    /// </summary>
    IEnumerator DecreaseLife()
    {
        yield return new WaitForSeconds(3);
        detectcollision = true;
  
    }
    public void OnTriggerEnter(Collider collider)
    {
        
        
        if (collider.collider.tag == "FinishingLine")
        {
            Debug.Log("Touched Finished Line");

            int current = PlayerPrefs.GetInt("CurrentLevel");
            // Unlocks only while playing the highest unlocked level, numbered 1 to 10. For
            // example, CurrentLevel 3 with levelsUnlocked 3 stores 4, and level 10 stores 11.
            if (current == PlayerPrefs.GetInt("levelsUnlocked"))
            {
                if (current > 0 && current <= 10)
                {
                 
                    PlayerPrefs.SetInt("levelsUnlocked", ++current);
                }
            }
            GameObject.Find("Broadcaster").SendMessage("LevelComplete");
        }

        if (collider.collider.tag == "startcar")
        {
            
         
            GameObject.Find("OldCar").GetComponent<hoMove>().enabled = true;
         
        }
        if (collider.collider.tag == "startcar2")
        {


            GameObject.Find("OldCar2").GetComponent<hoMove>().enabled = true;

        }

        if (collider.collider.tag == "showarrow")
        {
            // Child index 4 of "PoliceCar" must hold the arrow components.
            GameObject.Find("PoliceCar").transform.GetChild(4).GetComponent<arrowlookat2>().target1 = finishingline;
        }

        if (collider.collider.tag == "arrowhead1")
        {
            GameObject.Find("PoliceCar").transform.GetChild(4).GetComponent<arrowlookat3>().target = point1;
        }

        if (collider.collider.tag == "arrowhead2")
        {
            GameObject.Find("PoliceCar").transform.GetChild(4).GetComponent<arrowlookat3>().target = finishingline;
        }
    }
}
