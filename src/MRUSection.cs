/*
 * Stores the recently opened model paths in a configuration section as one semicolon-separated
 * string. It returns that string as an array, and each newly opened path is moved to the front of
 * the list with no duplicates.
 */
using System;
using System.Text;
using System.Configuration;

namespace GeometryViz3D
{
  public class MRUSection : ConfigurationSection
  {
    public MRUSection()
    {
    }

    // list of MRU files
    [ConfigurationProperty("Models", DefaultValue = "")]
    public string Models
    {
      get { return (string)this["Models"]; }
      set { this["Models"] = value; }
    }

    static public MRUSection GetSection(Configuration config)
    {
      return (MRUSection)config.Sections["MRUSection"];
    }

    public string[] GetModels()
    {
      return SplitString(Models);
    }

    string[] SplitString(string str)
    {
      // A null or empty list yields null rather than an empty array, so callers of GetModels must
      // check for null.
      if (String.IsNullOrEmpty(str))
        return null;
      return str.Split(new char[] { ';' });
    }

    public void OnOpenModel(string file)
    {
      Models = AddNewItem(Models, file);
    }

    // add a new item to the head of the list
    string AddNewItem(string list, string item)
    {
      if (String.IsNullOrEmpty(list))
        return item;
      string[] src = SplitString(list);
      if (src.Length == 0)
        return "";
      StringBuilder sb = new StringBuilder();
      sb.Append(item);
      for (int n = 0; n < src.Length; n++)
      {
        // The comparison ignores case, so an older copy of the item is dropped. For example, list
        // "a;B;c" with item "b" becomes "b;a;c".
        if (String.Compare(src[n], item, true) != 0)
        {
          sb.Append(";");
          sb.Append(src[n]);
        }
      }
      return sb.ToString();
    }
  }
}
