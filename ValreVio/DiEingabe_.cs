/*
 * Keeps the Wert, Typ and Kennung values of an EEingabe, each tagged DbProperty; EEingabe's
 * constructor starts Typ at 0.
 */
namespace ValreVio
{
  using System;


  using MeldaVex.DBConnection;

  using LorleVel;

  public class DiEingabe : DiId
  {
    [DbProperty]
    public string Wert
    {
      get;
      set;
    }

    [DbProperty]
    public Nullable<short> Typ
    {
      get;
      set;
    }

    [DbProperty]
    public string Kennung
    {
      get;
      set;
    }

  } //class
} //namespace
