using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace valviRel.common_lib.Model
{
  /// <summary>
  ///    KanalListe in Int umwandeln
  ///    KanalListe in String unwandeln
  ///    String in Int umwandeln
  ///    Int in String umwandeln
  ///    
  /// </summary>
  public static class KanalListeClass
  {
    public enum KANAL_LISTE
    {
      DEAKTIV = 0,
      KANAL1 = 1,
      KANAL2 = 2,
      KANAL3 = 3,
      KANAL4 = 4,     // lichtMaster
      // Namen in ea1x_support_lib
      KANAL_1 = KANAL1,
      KANAL_2 = KANAL2,
      KANAL_3 = KANAL3,
      KANAL_4 = KANAL4,

      // de90_support_lib (DE90): names of the same channels; ERROR is the "no channel" of GetNk/Display2RelativRelais
      KANAL0 = DEAKTIV, Aus = DEAKTIV, ERROR = DEAKTIV,
      K1 = KANAL1, K2 = KANAL2, K3 = KANAL3, ONE = KANAL1, TWO = KANAL2,
      K_1 = KANAL1, K_2 = KANAL2, K_3 = KANAL3,
      Kanal_1 = KANAL1, Kanal_2 = KANAL2, Kanal_3 = KANAL3
    };

    /// <summary>
    ///    k_index < 0 oder zu gross ->  KANAL_LISTE.DEAKTIV,   else -> KANAL_LISTE.KANAL(k_index + 1)
    ///    
    /// </summary>
    /// <param name="k_index"></param>
    /// <returns></returns>
    public static KANAL_LISTE Int2Kanal(int k_index)
    {
      KANAL_LISTE kanal = KANAL_LISTE.DEAKTIV;

      if (k_index < 0)
      {
        kanal = KANAL_LISTE.DEAKTIV;
      }
      else if (k_index >= Enum.GetValues(typeof(KANAL_LISTE)).Cast<int>().Distinct().Count() - 1)   // Alias-Namen nicht mitzaehlen
      {
        kanal = KANAL_LISTE.DEAKTIV;
      }
      else
      {
        kanal = (KANAL_LISTE)(k_index + 1);
      }
      return kanal;
    }

    /// <summary>
    /// Wandlet einen Kanal-Enum-Wert nach Int um
    /// </summary>
    /// <param name="kanal"></param>
    /// <returns></returns>
    public static int KanalToInt(KANAL_LISTE kanal)
    {
      int k_index = 0;

      if (kanal != KANAL_LISTE.DEAKTIV)
      {
        k_index = (int)kanal - 1;
      }

      return k_index;
    }

    /// <summary>
    /// Wandelt einen Kanal-Enum-Wert nach String um
    /// </summary>
    /// <param name="kanal"></param>
    /// <returns></returns>
    public static string KanalToString(KANAL_LISTE kanal)
    {
      string k_resultat = "";

      switch (kanal)
      {
        case KANAL_LISTE.DEAKTIV: { k_resultat = "K1"; } break;
        case KANAL_LISTE.KANAL1: { k_resultat = "K1"; } break;
        case KANAL_LISTE.KANAL2: { k_resultat = "K2"; } break;
        case KANAL_LISTE.KANAL3: { k_resultat = "K3"; } break;
        case KANAL_LISTE.KANAL4: { k_resultat = "K4"; } break;
        default: { throw new Exception("Invalid Kanal :" + kanal.ToString() ); }
      }

      return k_resultat;
    }
  }
}
