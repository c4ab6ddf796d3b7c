using UnityEngine;

public class LineUI : MonoBehaviour
{
    private Line lineData;
    // Use this for initialization
    void Start()
    {
        lineData = new Line();
    }

    // Update is called once per frame
    void Update()
    {

    }
}
