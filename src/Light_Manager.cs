/*
 * Tracks whether one light, numbered 1 to 5 by Light_Num, has been bought, and shows either its
 * Buy or its Select button to match. Every frame, Update reloads the stored flag from
 * ObscuredPrefs. Checkup_Topaz and Checkup_Coin deduct the cost from the shared Game_Manager
 * balance and save it. They then call Light_Unlock, which swaps the buttons and saves the flag.
 * Select_Lights copies Light_Num into Game_Manager.instance.NewLight_Num.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class Light_Manager : MonoBehaviour 
{
    public int Light_Num;
    public int Topaz_Cost;
    public int Coin_Cost;

    private int Topaz;
    private int Coin;
    private int Bought_Light;

    public GameObject Button_Buy;
    public GameObject Button_Select;
    public GameObject Lack_Window;

    void Start () 
    {

    }

    void Update () 
    {
        // Reloading each frame keeps the buttons in line with the stored flag, and a flag other
        // than 0 or 1 leaves both buttons as they are.
        Load_Lights();

        if (Bought_Light == 1)
        {
            Button_Buy.SetActiveRecursively(false);

            Button_Select.SetActiveRecursively(true);
        }
        if (Bought_Light == 0)
        {
            Button_Buy.SetActiveRecursively(true);

            Button_Select.SetActiveRecursively(false);
        }
    }

    void Lights_default()
    {
        Game_Manager.instance.NewLight_Num = 1;
    }

    void Select_Lights()
    {
        // The selection applies only while the select checkbox is checked.
        if(Button_Select.GetComponent<UICheckbox>().isChecked == true)
        {
            Game_Manager.instance.NewLight_Num = Light_Num;
        }
    }

    void Checkup_Topaz()
    {
        // An equal balance is enough: 10 topaz against a cost of 10 buys the light and leaves 0.
        // Otherwise nothing is deducted and the shortage window opens.
        if (Game_Manager.instance.Topaz_Count >= Topaz_Cost)
        {
            Game_Manager.instance.Topaz_Count = Game_Manager.instance.Topaz_Count - Topaz_Cost;
            Topaz = Game_Manager.instance.Topaz_Count;
            ObscuredPrefs.SetInt("Topaz", Topaz);
            Light_Unlock();
        }
        else
        {
            Lack_Window.SetActiveRecursively(true);
        }
    }

    void Checkup_Coin()
    {
        // Same check as Checkup_Topaz, made against the coin balance.
        if (Game_Manager.instance.Coin_Count >= Coin_Cost)
        {
            Game_Manager.instance.Coin_Count = Game_Manager.instance.Coin_Count - Coin_Cost;
            Coin = Game_Manager.instance.Coin_Count;
            ObscuredPrefs.SetInt("Coin", Coin);
            Light_Unlock();
        }
        else
        {
            Lack_Window.SetActiveRecursively(true);
        }
    }

    void Light_Unlock()
    {
        Button_Buy.SetActiveRecursively(false);

        Button_Select.SetActiveRecursively(true);

        Save_Lights();
    }

    void Save_Lights()
    {
        // Only Light_Num 1 to 5 has a key, so any other number saves nothing.
        switch (Light_Num)
        {
            case 1:
                 ObscuredPrefs.SetInt("light_1", 1);
                break;
            case 2:
                 ObscuredPrefs.SetInt("light_2", 1);
                break;
            case 3:
                 ObscuredPrefs.SetInt("light_3", 1);
                break;
            case 4:
                 ObscuredPrefs.SetInt("light_4", 1);
                break;
            case 5:
                 ObscuredPrefs.SetInt("light_5", 1);
                break;
            default: break;
        }
    }

    void Load_Lights()
    {
        // Outside 1 to 5, Bought_Light keeps its previous value, which starts at 0.
        switch (Light_Num)
        {
            case 1:
                Bought_Light = ObscuredPrefs.GetInt("light_1");
                break;
            case 2:
                Bought_Light = ObscuredPrefs.GetInt("light_2");
                break;
            case 3:
                Bought_Light = ObscuredPrefs.GetInt("light_3");
                break;
            case 4:
                Bought_Light = ObscuredPrefs.GetInt("light_4");
                break;
            case 5:
                Bought_Light = ObscuredPrefs.GetInt("light_5");
                break;
            default: break;
        }
    }
}
