/*
 * Holds per-run action counters reachable through a static instance reference set on Awake.
 */
using UnityEngine;

public class TaskCompletionChecker : MonoBehaviour
{
  
    public static TaskCompletionChecker instance;

    internal int Coins, Magnets, Jetpacks, Shields, CoinDoublers, ScoreDoublers, Jumps, 
    Slides, SwipeRight, SwipeLeft;

      void Awake()

    {

       // Only the first instance to wake is stored; later ones leave the reference unchanged.
       if(instance ==null )
     
    {

           instance =this;
       }
    }
}
