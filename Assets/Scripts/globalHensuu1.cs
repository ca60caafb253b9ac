/*
 * Holds the route and takara flags as public static fields so that a script in any scene can read
 * and set them, and a scene load does not reset them. Start also passes this component to
 * DontDestroyOnLoad so it is kept across level changes.
 */
using UnityEngine;

public class globalHensuu1 : MonoBehaviour {


    public static bool MoyouAwaseRootFlag;
    public static bool TetuyariRootFlag;
    public static bool takara1syutokuFlag;
    public static bool takara2syutokuFlag;
    public static bool takara3syutokuFlag;
    public static bool takara4syutokuFlag;
    public static bool takara5syutokuFlag;
    public static bool takara6syutokuFlag;
    public static bool takara7syutokuFlag;
    public static bool takara8syutokuFlag;
    public static bool takara9syutokuFlag;


    // Use this for initialization
    void Start()
    {

        DontDestroyOnLoad(this);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
