/*
 * Hides its GameObject three seconds after SetEnable is called.
 */
using UnityEngine;

public class SelfDisable : MonoBehaviour
{

    public SelfDisable()
    {

    }

	void Start ()
	{
	
	}

    public void SetEnable()
    {
        // Invoke finds Disable by name, so renaming it breaks this.
        Invoke("Disable", 3f);
    }

	// Update is called once per frame
	void Update ()
	{
	
	}

    void Disable()
    {
        this.gameObject.SetActive(false);
    }
}
