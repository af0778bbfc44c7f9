using UnityEngine;
using UnityEngine.UI;

public class inventorynew : MonoBehaviour
{
    Image panel;
    Image[] items = new Image[5];
    bool active;


    void Start()
    {
        panel = GetComponent<Image>();
        int i = 0;
        // Children fill slots in hierarchy order, so the first child is index 0, and only five fit
        // the array. Every slot starts hidden.
        foreach (Transform child in transform)
        {
            items[i] = child.GetComponent<Image>();
            items[i].enabled = false;
            i++;
        }
    }

    // Update is called once per frame
    void Update()
    {
        setPanel();
    }

    public void Add(int i)
    {
        items[i].enabled = true;
    }

    private void setPanel()
    {
        if (Input.GetKeyDown(KeyCode.I) && !active)
        {
            panel.enabled = true;
            active = true;
        }
        else if (Input.GetKeyDown(KeyCode.I) && active)
        {
            panel.enabled = false;
            active = false;
        }

    }

    public bool hasObject(int obj) {
        // A slot with no Image counts as not held.
        if(items[obj] != null) {
            if (!items[obj].enabled) {
                return false;
            }
        } else {
            return false;
        }
        return true;
    }
}
