/*
 * Keeps a card quantity between 0 and 99, set either with step buttons or by typing into an input
 * field. Step and reset changes are written back into the field, and GetCardCounter returns the
 * current amount.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace GameCards{
    public class CardCounter : MonoBehaviour
    {
    [Header("UI Elements")]
    public InputField NumberCards;
    public Button SoftNavR;
    public Button SoftNavL;
    
    [Header("Text")]
    public Text CounterText;
    public Color regularColor;
    public Color exceededColor;

    int AmountUser;
    int TotalAmount;

    int AmountCards;


    public void AddCards(){
        
        SetNewCardValue(TypeOperation.Add);
    }

    public void RemoveCards(){

        SetNewCardValue(TypeOperation.Remove);
    }

    void SetNewCardValue(TypeOperation typeOp){
        
        switch (typeOp)
        {
            case TypeOperation.Add:
            {
                NewValue(typeOp);
                CantText(AmountCards);
                break;
            }
            case TypeOperation.Remove:
            {
                NewValue(typeOp);
                CantText(AmountCards);
                break;
            }
        }
    }
    public void Reset_CardAmount(){
        AmountCards = 0;
        CantText(AmountCards);
    }

    public int GetCardCounter(){
        return AmountCards;
    }

    string CantText(int cant){

        NumberCards.text = cant.ToString();

        return cant.ToString();
    }

    public void UpdateAmountWithText(){
        QuantityEntry(NumberCards.text);
    }

    int QuantityEntry(string cantText){
        // Text that does not parse becomes 0, and parsed values are clamped, so "150" gives 99 and
        // "-5" gives 0. The field text is not rewritten here, so it keeps showing "150" until the
        // next step or reset.
        int entryValue = int.TryParse(cantText, out int parsed) ? Mathf.Clamp(parsed, 0, 99) : 0;
        AmountCards = entryValue;
        return entryValue;
    }

    enum TypeOperation{ Add, Remove }



    int NewValue(TypeOperation typeval){
        int amount = AmountCards;
        // Steps stop at the bounds: Add at 99 and Remove at 0 leave the amount unchanged.
        if(typeval == TypeOperation.Add && (amount + 1) <= 99){ amount++; }
        if(typeval == TypeOperation.Remove && (amount - 1) >= 0){ amount--; }
        AmountCards = amount;
        return amount;
    }

    }
}
