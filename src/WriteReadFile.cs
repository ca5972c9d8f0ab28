/*
 * Writes two fixed lines to the file at filePath when R is pressed, and logs each line read back
 * from it when F is pressed.
 */
using UnityEngine;
using System.IO;

public class WriteReadFile : MonoBehaviour {
   
   public string filePath=  "/Users/ResetOfDirectoryPath/testWrite.txt";
   
   // Update is called once per frame
   public virtual void  Update()
   {
      if(Input.GetKeyDown("r"))
       {
         WriteFile(filePath);
         Debug.Log("Path="+filePath);
       }
      
      if(Input.GetKeyDown("f"))
       {
         ReadFile(filePath);
       }
   }
   
   public virtual void  WriteFile( string filepathIncludingFileName  )
   {
      // Replaces any existing content, so repeated R presses still leave exactly two lines.
      StreamWriter sw = new StreamWriter(filepathIncludingFileName);
      // Add some text to the file.
      sw.WriteLine("Line to write");
      sw.WriteLine("Another Line");
      sw.Flush(); // write out remaining lines in buffer
      sw.Close(); // close file 
   }
   
   public virtual void  ReadFile( string filepathIncludingFileName  )
   {
      StreamReader sr = File.OpenText(filepathIncludingFileName);
      string textIn = string.Empty;     
      
      // ReadLine returns null only at end of file, so empty lines are still logged.
      while((textIn=sr.ReadLine())!=null)
      {            
         Debug.Log(textIn);
      }
      
      sr.Close();
   }
}
