using UnityEngine;

/// <summary>
/// Passes calls to whichever of Shotgan, Automat or Reilgan matches idGun. Each needs that
/// component on the same object, or GetComponent returns null and the call throws.
/// </summary>
public class Weapons : MonoBehaviour
{
    // Количество боеприпасов
    public int countBullet;
    // ID типа оружия (0 - обрез, 1 - автомат, 2 - рельсотрон)
    public int idGun;

    //Метод возвращающий количество боеприпасов
    public int GetCountBullet()
    {
        return countBullet;
    }

    //Метод возвращающий ID оружия
    public int GetIdGun()
    {
        return idGun;
    }

    //Метод установки ID оружия
    public void SetIdGun(int id)
    {
        idGun = id;
    }

    //Метод установки боеприпасов
    public void SetCountBullet(int count)
    {
        countBullet = count;
    }

    //Метод вызова процедуры стрельбы от указанного оружия
    public void Shut()
    {
        // With no ammo nothing fires. Ammo is not spent here; it drops in enableParticleSystem.
        if (countBullet > 0)
        {
            switch (idGun)
            {
                case (0):
                    transform.GetComponent<Shotgan>().Shut();
                    break;
                case (1):
                    transform.GetComponent<Automat>().Shut();
                    break;
                case (2):
                    transform.GetComponent<Reilgan>().Shut();
                    print("Shut Reilgun:");
                    break;
            }
        }
    }

    //Метод управления визуализации системы эффектов оружия
    public void enableParticleSystem(bool cmd)
    {
        // Switching the effect on with ammo left and idGun 0 to 2 spends one round; switching it
        // off spends none and works with no ammo too.
        if (countBullet > 0 || !cmd)
        {
            switch (idGun)
            {
                case (0):
                    transform.GetComponent<Shotgan>().enableParticleSystem(cmd);
                    if (cmd) countBullet--;
                    break;
                case (1):
                    transform.GetComponent<Automat>().enableParticleSystem(cmd);
                    if (cmd) countBullet--;
                    break;
                case (2):
                    transform.GetComponent<Reilgan>().enableParticleSystem(cmd);
                    if (cmd) countBullet--;
                    break;
            }
        }
    }

    //Метод возвращающий скорострельность оружия
    public float getSpeedShot()
    {
        // Any other idGun gives 0.
        switch (idGun)
        {
            case (0):
                return transform.GetComponent<Shotgan>().getSpeedShot();
            case (1):
                return transform.GetComponent<Automat>().getSpeedShot();
            case (2):
                return transform.GetComponent<Reilgan>().getSpeedShot();
        }
        return 0;
    }
}
