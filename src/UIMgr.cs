/*
 * Singleton that keeps one GameObject per panel name: either an existing child or a Resources
 * prefab instantiated under it. Awake registers and hides every existing child, so all panels
 * start closed. GetUI then shows a panel and moves it last among its siblings so it draws on top.
 * CloseUI hides it through UIBase.CloseUI. The touch helpers report whether the main mouse button
 * or the first touch lands away from all UI.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class UIMgr : MonoBehaviour
{
    private static UIMgr _Instance;
    Dictionary<string, GameObject> uiList;
    [SerializeField] Canvas RadiantCanvas;
    Dictionary<string, GameObject> loadedUI = new Dictionary<string, GameObject>();

    // Start is called before the first frame update
    void Start()
    {

    }

    public static UIMgr Instance()
    {
        return _Instance;
    }


    private void Awake()
    {
        _Instance = this;
        // Height stays 1920 and width follows the screen aspect, e.g. 1080x1920 gives 1080 and
        // 1080x2340 gives about 886.
        RadiantCanvas.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(1920.0f / Screen.height * Screen.width, 1920);
        for (int i = 0; i < transform.childCount; i++)
        {
            string name = transform.GetChild(i).gameObject.name;
            if (!loadedUI.ContainsKey(name))
            {
                LoadUI(name);
                CloseUI(name);
            }
        }
    }

    internal Vector3 MousePosition
    {
        get
        {
            Vector3 pos = Input.mousePosition;
            // Scales pixels to this RectTransform's size, e.g. x=540 on a 1080-wide screen with a
            // 1000-wide rect gives 500; z becomes 0.
            pos = new Vector3(pos.x / Screen.width * ((RectTransform)transform).rect.width, pos.y / Screen.height * ((RectTransform)transform).rect.height, 0);
            return pos;
        }
    }


    /// <summary>
    /// Looks for a child with the name first, then for a Resources prefab of that name. When
    /// neither exists it returns null and registers nothing.
    /// </summary>
    UIBase LoadUI(string name)
    {
        if (!loadedUI.ContainsKey(name))
        {
            GameObject go;
            if (transform.Find(name) == null)
            {
                go = Resources.Load<GameObject>(name);
                if (go != null)
                {
                    go = Instantiate(go, this.transform);
                    go.name = name;
                }
            }
            else
            {
                go = transform.Find(name).gameObject;
            }
            if (go != null)
            {
                loadedUI.Add(name, go);
            }
            else
            {
                return null;
            }
        }
        return loadedUI[name].GetComponent<UIBase>();

    }

    internal UIBase GetUI(string name)
    {

        var ui = LoadUI(name);
        if (!loadedUI[name].activeInHierarchy)
        {
            loadedUI[name].SetActive(true);
        }
        loadedUI[name].transform.SetAsLastSibling();

        return ui;


    }
    /// <summary>
    /// An unknown name throws in the lookup and is reported as not open.
    /// </summary>
    internal bool IsOpend(string name)
    {
        try
        {
            return loadedUI[name].activeInHierarchy;
        }
        catch
        {
            return false;
        }
    }

    /// <summary>
    /// onTop moves the panel under RadiantCanvas and places it last there; loadedUI still finds it
    /// by name.
    /// </summary>
    internal UIBase GetUI(string name, bool onTop)
    {
        var ui = GetUI(name);
        if (onTop)
        {
            loadedUI[name].transform.SetAsLastSibling();
            loadedUI[name].transform.SetParent(RadiantCanvas.transform);
            loadedUI[name].transform.SetAsLastSibling();
        }
        return ui;
    }
    internal UIBase GetUI(GameObject go, string name)
    {
        var ui = GetUI(name);
        ui.transform.SetParent(go.transform);
        return ui;
    }

    internal UIBase GetUI(GameObject go, string name, bool onTop)
    {
        var ui = GetUI(name);
        ui.transform.SetParent(go.transform);
        if (onTop)
        {
            ui.transform.SetAsLastSibling();
        }
        return ui;
    }
    /// <summary>
    /// Names never loaded are ignored.
    /// </summary>
    internal void CloseUI(string name)
    {
        if (loadedUI.ContainsKey(name))
        {
            loadedUI[name].GetComponent<UIBase>().CloseUI();
        }
    }
    /// <summary>
    /// Checks the default pointer first, then each active touch by its fingerId.
    /// </summary>
    internal bool TouchUI()
    {
        if (EventSystem.current.IsPointerOverGameObject())
        {
            return true;
        }
        for (int i = 0; i < Input.touchCount; i++)
        {
            if (EventSystem.current.IsPointerOverGameObject(Input.touches[i].fingerId))
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// True only on the frame the button goes down or the first touch begins, and only when TouchUI
    /// finds no pointer over UI.
    /// </summary>
    internal bool IsTouchDownOutUI()
    {
        if (Input.GetMouseButtonDown(0) || (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began))
        {
            if (!TouchUI())
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Same test for a held button or a first touch that is moving or stationary.
    /// </summary>
    internal bool IsTouchOutUI()
    {
        if (Input.GetMouseButton(0) || (Input.touchCount > 0 && (Input.GetTouch(0).phase == TouchPhase.Moved || Input.GetTouch(0).phase == TouchPhase.Stationary)))
        {
            if (!TouchUI())
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Same test for a release, or a first touch that ended or was cancelled.
    /// </summary>
    internal bool IsTouchUpOutUI()
    {
        if (Input.GetMouseButtonUp(0) || (Input.touchCount > 0 && (Input.GetTouch(0).phase == TouchPhase.Canceled || Input.GetTouch(0).phase == TouchPhase.Ended)))
        {
            if (!TouchUI())
            {
                return true;
            }
        }
        return false;
    }
    // Update is called once per frame
    void Update()
    {

    }
}
