/*
 * On load, looks for an object named "GamePlayM". If one exists, it clears SoundInit.AudioBegin
 * and destroys that object, so it does not remain alongside this scene.
 */
using System;
using UnityEngine;

[Serializable]
public class StopGamePlay : MonoBehaviour
{
    public virtual void Awake()
    {
        GameObject gamePlayMusic = GameObject.Find("GamePlayM");
        if (gamePlayMusic)
        {
            SoundInit.AudioBegin = false;
            Destroy(gamePlayMusic);
        }
    }

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }

    public virtual void Main()
    {
    }
}
