/*
 * Supplies localized strings and images from one embedded resource set through a single lazily
 * created instance. GetInstance builds it on first call, and the constructor binds the
 * ResourceManager to the executing assembly. GetString and GetImage then look up keys in that
 * manager.
 */
namespace GalmeTia
{
using System.Resources;
using System.Reflection;
using System.Drawing;

   internal class ASResourceProvider : SourceCodeEditor.IResourceProvider
   {
   //---------------------------------------------------
          private const string csResourceBaseName = "GalmeTia.Globalization.CommonResources";

          private static ASResourceProvider m_spInstance;
   //---------------------------------------------------      
   private ResourceManager m_rmDefault;

   //---------------------------------------------------      
   private ASResourceProvider()
   {
            m_rmDefault = new ResourceManager(csResourceBaseName, System.Reflection.Assembly.GetExecutingAssembly());
   }
   public static ASResourceProvider GetInstance()
   {
      if (m_spInstance == null)
      {
         m_spInstance = new ASResourceProvider();	
      }
      return m_spInstance;
   }
   //---------------------------------------------------      
   public string GetString(string sName)
   {
      string s = m_rmDefault.GetString(sName);
      if (s == null)
      {
         // A missing key shows a message box and writes a log entry, then the key itself is
         // returned so callers still get text.
         OKMessageBox.Show("Resource - '" + sName + "' is missing in the resource list. Please inform the development team", "[DEBUG] Internationalization error");
                LogUtils.Log.Write(LogUtils.Log.ll_low, "Missing translation. Key = " + sName);
         s = sName;
      }
      return s;
   }

   //---------------------------------------------------      
   public static string [] GetLanguageList()
   {
      // Builds a new fixed array on each call instead of reading the codes from the resources.
      return new string [] {"cs", "de", "en-us", "es", "fr", "hu", "it", "ja", "ko", "nl", "pl", "pt-br", "ru", "zh-cn", "zh-tw"
                               , "ar", "he", "fi", "da"};
   }

   //---------------------------------------------------      
   public System.Drawing.Image GetImage(string imgName)
   {
      // An unknown name gives null, and the cast passes null through. A non-image object throws
      // InvalidCastException.
      return (System.Drawing.Image)m_rmDefault.GetObject(imgName);
   }
    }
}
