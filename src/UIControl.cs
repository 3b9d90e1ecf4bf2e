/*
 * Updates the HUD. It highlights the selected weapon's icons, shows cooldown bars for the teleport
 * and babah abilities, shows the repair-kit count, and shows the boss health bar. Weapon
 * availability is kept in two parallel arrays, one of flags and one of alpha bytes;
 * SetWeapointsActiv keeps them in step and SetWeapointId reads them. Both ability flags start
 * true, turn false while their bar is shown, and turn true again when the setter is called with
 * activ false.
 */
using UnityEngine;
using ProgressBar;
using UnityEngine.UI;

public class UIControl : MonoBehaviour
{
    //сообщения иконок оружия
    public UnityEngine.UI.Image image1_1, image1_2, image1_3, image2_1, image2_2, image2_3, image3_1, image3_2, image3_3;
    //Для отображения графики телепортации
    public UnityEngine.UI.Image image_teleport, image_teleport2;
    public ProgressBarBehaviour progress_teleport;
    public GameObject teleportProgressObject;
    //Для отображения графики комбо прыжка
    public UnityEngine.UI.Image image_babah, image_babah2;
    public ProgressBarBehaviour progress_babah;
    public GameObject babahProgressObject;
    //Для отображения графики ремонта
    public UnityEngine.UI.Text textRemontCount;
    //Для отображения графики здоровья босса
    public ProgressBarBehaviour healphBoss;
    public GameObject healphBossObject;

    //Активна ли способность телепорта
    private bool teleportEnabled = true;
    //Активна ли способность прыжка
    private bool babahEnabled = true;
    //Способности оружия
    bool[] weapointsActiv = { true, false, false };
    /// <summary>
    /// Alpha for each weapon's second and third icons, kept in step with weapointsActiv: 255 shows
    /// them and 0 hides them.
    /// </summary>
    byte[] weapointsActivByte = { 255, 0, 0 };



    //Метод смены цвета иконки оружия
    public void SetWeapointId(int id)
    {
        // The chosen weapon's icons get colour (255,255,225) and the others get gray 128. Weapon
        // 0's icons stay opaque, while weapons 1 and 2 show their second and third icons only when
        // available. Id 0 is applied without an availability check, ids 1 and 2 change nothing
        // unless that weapon is available, and any other id is ignored.
        switch (id)
        {
            case (0):
                image1_1.color = new Color32(255, 255, 225, 255);
                image1_2.color = new Color32(255, 255, 225, 255);
                image1_3.color = new Color32(255, 255, 225, 255);
                image2_1.color = new Color32(128, 128, 128, 255);
                image2_2.color = new Color32(128, 128, 128, weapointsActivByte[1]);
                image2_3.color = new Color32(128, 128, 128, weapointsActivByte[1]);
                image3_1.color = new Color32(128, 128, 128, 255);
                image3_2.color = new Color32(128, 128, 128, weapointsActivByte[2]);
                image3_3.color = new Color32(128, 128, 128, weapointsActivByte[2]);
                break;
            case (1):
                if (weapointsActiv[1] == true)
                {
                    image2_1.color = new Color32(255, 255, 225, 255);
                    image2_2.color = new Color32(255, 255, 225, weapointsActivByte[1]);
                    image2_3.color = new Color32(255, 255, 225, weapointsActivByte[1]);
                    image1_1.color = new Color32(128, 128, 128, 255);
                    image1_2.color = new Color32(128, 128, 128, 255);
                    image1_3.color = new Color32(128, 128, 128, 255);
                    image3_1.color = new Color32(128, 128, 128, 255);
                    image3_2.color = new Color32(128, 128, 128, weapointsActivByte[2]);
                    image3_3.color = new Color32(128, 128, 128, weapointsActivByte[2]);
                }
                break;
            case (2):
                if (weapointsActiv[2] == true)
                {
                    image3_1.color = new Color32(255, 255, 225, 255);
                    image3_2.color = new Color32(255, 255, 225, weapointsActivByte[2]);
                    image3_3.color = new Color32(255, 255, 225, weapointsActivByte[2]);
                    image1_1.color = new Color32(128, 128, 128, 255);
                    image1_2.color = new Color32(128, 128, 128, 255);
                    image1_3.color = new Color32(128, 128, 128, 255);
                    image2_1.color = new Color32(128, 128, 128, 255);
                    image2_2.color = new Color32(128, 128, 128, weapointsActivByte[1]);
                    image2_3.color = new Color32(128, 128, 128, weapointsActivByte[1]);
                }
                break;
        }
    }

    //Метод активации доступности оружия
    public void SetWeapointsActiv(int id, bool activ)
    {
        // id must be 0 to 2, or the array access throws. The new alpha shows up only on the next
        // SetWeapointId call.
        weapointsActiv[id] = activ;
        weapointsActivByte[id] = activ ? (byte)255 : (byte)0;
    }

    //Геттер доступности способости
    public bool GetWeapointsActiv(int id) { return weapointsActiv[id]; }


    //Метод вкл/откл способности телепортации
    public void SetTeleportProgress(bool activ, float progress)
    {
        // activ true means a cooldown is running: the ability is marked unusable, the bar is shown
        // at progress, and both icons turn gray.
        if (activ)
        {
            teleportEnabled = false;
            teleportProgressObject.SetActive(true);
            progress_teleport.Value = progress;
            image_teleport.color = new Color32(128, 128, 128, 255);
            image_teleport2.color = new Color32(128, 128, 128, 255);
        }
        else
        {
            teleportEnabled = true;
            image_teleport.color = new Color32(255, 255, 255, 255);
            image_teleport2.color = new Color32(255, 255, 255, 255);
            // Hiding the bar keeps its last Value, so GetTeleportProgress still returns it, unlike
            // GetBabahProgress.
            teleportProgressObject.SetActive(false);
        }
    }
    public float GetTeleportProgress()
    {
        return progress_teleport.Value;
    }

    public bool GetTeleportEnabled()
    {
        return teleportEnabled;

    }

    //Метод вкл/откл способности Бабах
    public void SetBabahProgress(bool activ, float progress)
    {
        if (activ)
        {
            babahEnabled = false;
            babahProgressObject.SetActive(true);
            progress_babah.Value = progress;
            image_babah.color = new Color32(128, 128, 128, 255);
            image_babah2.color = new Color32(128, 128, 128, 255);
        }
        else
        {
            babahEnabled = true;
            image_babah.color = new Color32(255, 255, 255, 255);
            image_babah2.color = new Color32(255, 255, 255, 255);
            babahProgressObject.SetActive(false);
        }
    }
    public float GetBabahProgress()
    {
        // Returns 0 while the bar object or any of its parents is inactive, so a hidden bar reads
        // as 0 instead of its last Value.
        if (babahProgressObject.activeInHierarchy)
        {
            return progress_babah.Value;
        }
        return 0;
    }
    public bool GetBabahEnabled()
    {
        return babahEnabled;

    }

    //Метод установки кол-ва ремкомплектов
    public void SetTextRemonCount(int count)
    {
        // Adding an empty string turns the int into its decimal text, for example 3 becomes "3".
        textRemontCount.text = count + string.Empty;
    }

    //Метод установки кол-ва здоровья босса
    public void SetHealphBoss(int value, bool activ)
    {
        if (activ)
        {
            healphBossObject.SetActive(true);
            // The int is assigned to the bar's float Value without scaling, so value must already
            // be in the units the bar uses.
            healphBoss.Value = value;
        }
        else
        {
            // Hiding the bar leaves its Value unchanged.
            healphBossObject.SetActive(false);
        }
    }
}
