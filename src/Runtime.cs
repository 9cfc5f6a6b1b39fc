// The helpers in namespace Dbasic that b4p.cs calls: the control table, the comparers, the file
// streams and Other.
namespace Dbasic {
using System;
using System.Collections;
using System.IO;

public interface IEnhancedControl{void AddRunTimeEvent(string eventName,string subName);}
public interface IStream{void Close();}
public class CStreamReader:StreamReader,IStream{public CStreamReader(string path,System.Text.Encoding encoding):base(path,encoding){}}
public class CStreamWriter:StreamWriter,IStream{public CStreamWriter(string path,bool append,System.Text.Encoding encoding):base(path,append,encoding){}}

// The table from each registered name to its control or object.
public class CHtControls:Hashtable{}

// Orders values as numbers.
public class CCompareNumbers:IComparer{
	public int Compare(object x,object y){return Convert.ToDouble(x,b4p.cul).CompareTo(Convert.ToDouble(y,b4p.cul));}
}

public class Other{
	b4p b4p;
	public Other(b4p b4p){this.b4p=b4p;}
	// Fills the list registered under listName with the full paths of the folder's files that match
	// the pattern, and returns their count.
	public int FileSearch(string listName,string folder,string pattern){
		ArrayList list=(ArrayList)b4p.htControls[listName];
		list.Clear();
		list.AddRange(Directory.GetFiles(folder,pattern));
		return list.Count;
	}
	// 0 orders text by case, 1 text ignoring case, 2 numbers.
	public IComparer GetComparer(int n){
		switch(n){
			case 1:return b4p.caseNotCompare;
			case 2:return b4p.numbersCompare;
			default:return b4p.caseCompare;
		}
	}
	// A control made at run time in a module is named "_module_name".
	public static string FixRuntimeControlName(string name,string module){return "_"+module+"_"+name;}
}
}
