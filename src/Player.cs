/*
 * Holds the player's name and balance and raises BalanceChanged with the new total after every
 * change.
 */
using UnityEngine;

public class Player {
    public delegate void BalanceChangedDelegate(double _balance);
    private double balance;

    public string PlayerName { get; private set; }
    public event BalanceChangedDelegate BalanceChanged;

    public void SetPlayerName(string name)
    {
        PlayerName = name;
    }

    /// <summary>
    /// Adds or subtracts the amount depending on bAdd, e.g. a balance of 100 with SetBalance(30,
    /// false) becomes 70.
    /// </summary>
    public void SetBalance(double _balance, bool bAdd)
    {
        if (bAdd)
        {
            balance += _balance;
        }
        else
        {
            balance -= _balance;
        }
        if (BalanceChanged != null)
        {
            BalanceChanged(balance);
        }
    }

    /// <summary>
    /// Replaces the balance outright.
    /// </summary>
    public void SetBalance(double _balance)
    {
        balance = _balance;
        if (BalanceChanged != null)
        {
            BalanceChanged(balance);
        }
    }

    public double GetBalance()
    {
        return balance;
    }
}
