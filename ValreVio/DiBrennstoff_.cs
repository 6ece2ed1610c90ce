/*
 * Stores the six column values that EBrennstoff exposes and loads, each marked DbProperty. Nothing
 * here restricts a value; only EBrennstoff's check limits Brennstoffart to five one-character
 * strings.
 */
namespace ValreVio
{
  using System;


  using MeldaVex.DBConnection;
  using LorleVel;

  public class DiBrennstoff : DiId
  {
    [DbProperty]
    public string Kennung
    {
      get;
      set;
    }

    [DbProperty]
    public string Text
    {
      get;
      set;
    }

    [DbProperty]
    public Nullable<short> Anzahlkehrungen
    {
      get;
      set;
    }

    [DbProperty]
    public Nullable<int> Lastchangeid
    {
      get;
      set;
    }

    [DbProperty]
    public string Brennstoffart
    {
      get;
      set;
    }

    [DbProperty]
    public string Koeffizienten
    {
      get;
      set;
    }
  } //class
} //namespace
