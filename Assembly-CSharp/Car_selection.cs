/*
 * Shows one car model at a time from Cars and cycles through them with next and previous buttons.
 * For the shown index it fills the stat sliders and the price. It reads a PlayerPrefs unlock flag
 * to show either Buy and Lock or Select. Buying takes 1000 times the index from "totalScore" and
 * sets that flag. Select stores the index under "truckSelected" for the gameplay scene.
 * specific_car must run after every index change so selected_index and the buttons match the
 * visible car.
 */
using UnityEngine;
using UnityEngine.UI;
public class Car_selection : MonoBehaviour
{
    public GameObject[] Cars;
    public GameObject[] Carinfo;
    public GameObject Buy;
    public GameObject LockBtn;
    public GameObject selectbtn;
    /// <summary>
    /// Index of the visible car in Cars; nextTruck and preTruck wrap it at both ends.
    /// </summary>
    private int i = 0;
    public GameObject btnNext;
    public GameObject btnPre;

    public Text ScoreText;
    public Text priz;
    public Slider Speed;
    public Slider Damage;
    public Slider Accuracy;


    private int selected_index;

    void Start()
    {
        // The label is set before the top-up below, so for the first frame it can show the old
        // total until Update rewrites it.
        ScoreText.text = PlayerPrefs.GetInt("totalScore").ToString();
        if (PlayerPrefs.GetInt("totalScore") < 10)
        {
            PlayerPrefs.SetInt("totalScore", 100);
        }
        PlayerPrefs.SetInt("unlock1", 1);
    }
    void Update()
    {
        ScoreText.text = PlayerPrefs.GetInt("totalScore").ToString();
    }
    //button to select next truck
    public void nextTruck()
    {
        //increment the variable
        i++;
        // With three cars, moving from index 2 makes i equal 3, so this fails and the else branch
        // wraps back to car 0.
        if (i < Cars.Length)
        {
            foreach (GameObject truck in Cars)
            {
                truck.SetActive(false);
            }
            Cars[i].SetActive(true);
        }
        //if variable exceeds truck array....again initialise first truck
        else
        {
            i = 0;
            foreach (GameObject truck in Cars)
            {
                truck.SetActive(false);
            }
            Cars[i].SetActive(true);
        }
        specific_car(i);

    }
    //button to select previous truck
    public void preTruck()
    {
        //decrement the variable
        i--;
        if (i > -1)
        {
            foreach (GameObject truck in Cars)
            {
                truck.SetActive(false);
            }
            Cars[i].SetActive(true);
        }
        //if variable is less than 0 adsignthe last index of array to variable
        else
        {
            // Moving back from index 0 gives -1, which wraps to the last car, Cars.Length - 1.
            i = Cars.Length - 1;
            foreach (GameObject truck in Cars)
            {
                truck.SetActive(false);
            }
            Cars[i].SetActive(true);
        }
        specific_car(i);

    }

    private void specific_car(int i)
    {
        selected_index = i;

        // Stats and price grow linearly with the index: car 2 shows speed 20, damage 16, accuracy
        // 14 and "Price:2000", while car 0 costs 0.
        Speed.value = i * 10;
        Damage.value = i * 8;
        Accuracy.value = i * 7;
        priz.text = "Price:" + 1000 * i;



        // Adding an int to a string concatenates, so the key is the integer stored under "unlock"
        // as text followed by the index; with 0 stored and index 3 the key is "03".
        string key = PlayerPrefs.GetInt("unlock") + i.ToString();
        print("car.." + key);
        if (PlayerPrefs.GetInt(key) > 0)
        {
            Buy.SetActive(false);
            LockBtn.SetActive(false);
            selectbtn.SetActive(true);
        }
        else
        {
            Buy.SetActive(true);
            LockBtn.SetActive(true);
            selectbtn.SetActive(false);
        }
        // Car 0 is always selectable, whatever its unlock flag holds.
        if (i == 0)
        {
            Buy.SetActive(false);
            LockBtn.SetActive(false);
            selectbtn.SetActive(true);
        }
    }

    public void btnBuy()
    {
        // The comparison is strict: with exactly 2000 points, car 2 (price 2000) is not bought.
        if (PlayerPrefs.GetInt("totalScore") > 1000 * selected_index)
        {
            string key = PlayerPrefs.GetInt("unlock") + selected_index.ToString();
            PlayerPrefs.SetInt(key, 1);

            PlayerPrefs.SetInt("totalScore", PlayerPrefs.GetInt("totalScore") - (1000 * selected_index));

        }
        // The buttons are refreshed whether or not the purchase went through.
        specific_car(selected_index);
        ScoreText.text = PlayerPrefs.GetInt("totalScore").ToString();

    }

    public void select()
    {
        // Gamemanager.truckActive reads this index to enable the matching truck body.
        PlayerPrefs.SetInt("truckSelected", selected_index);
    }
}
