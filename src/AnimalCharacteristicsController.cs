/*
 * While enabled, each runRace event from RaceManager adds speed, capacity and a police-derived
 * amount onto fields of player, energy and aiGenerator.
 */
using UnityEngine;

public class AnimalCharacteristicsController : MonoBehaviour
{
    public int speed;
    public int police;
    public int capacity;

    public PlayerPhysicsManager player;
    public EnergyLevelManager energy;
    public AIGenerator aiGenerator;

    void OnEnable()
    {
        RaceManager.runRace += Race;
    }

    void OnDisable()
    {
        RaceManager.runRace -= Race;
    }

    void Race()
    {
        SpeedManager();
        PoliceManager();
        CapacityManager();
    }

    void SpeedManager() {
       player.speed += speed;
    }

    void PoliceManager() {
       // Adds 7 minus police: police 3 adds 4, and police above 7 subtracts.
       aiGenerator.timeGeneration += 7 - police;
    }

    void CapacityManager() {
       energy.time += capacity;
    }
}
