// Replacement for the FilesEx library: FileMove hands on to System.IO.File.Move.
namespace FilesEx {

public class FilesEx {
	public void FileMove(string source,string target){System.IO.File.Move(source,target);}
}
}
