/*
 * Upgrades an installed program once it has exited: it waits until no process with the given name
 * runs, stages the listed release files from its own startup folder into a new temporary folder,
 * then copies that folder tree over the target folder and restarts the program. Main expects four
 * arguments in a fixed order. CopyFiles must finish before CopyDirectory runs. A failure in either
 * step ends the run with a message box.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Windows.Forms;
using System.Threading;

namespace upgrade{
	class Program{
		// 将源目录下的源文件和子文件夹，
		// 复制到目标目录下
		private static string CopyDirectory(string source, string destination){
			string returnString="";
			DirectoryInfo sourceDir=new DirectoryInfo(source);

			// Recursion handles nested folders: each file overwrites its namesake, and each
			// subfolder is created, then filled. Log lines from deeper levels are appended after
			// this level's lines.
			foreach (FileSystemInfo sourceInfo in sourceDir.GetFileSystemInfos()){
				string destName=Path.Combine(destination, sourceInfo.Name);
				if (sourceInfo is FileInfo){ 
					// 如果是文件则复制之
					returnString+="将文件从"+sourceInfo.FullName+"拷贝到："+destName+"\n";
					File.Copy(sourceInfo.FullName, destName, true);
				}
				else{ 
					// 如果是文件夹则递归复制之
					returnString+="创建文件夹："+destName+"\n";
					Directory.CreateDirectory(destName);
					returnString+=CopyDirectory(sourceInfo.FullName, destName);
				}
			}
			return returnString;
		}

		// 从最新发布的压缩文件中，
		// 将待升级的文件复制到目标地址
		private static void CopyFiles(string srcDir, string dstDir){
			// Some listed names lie inside the help and bill subfolders, so those folders are made
			// before the copy loop. A plain file with either name is deleted first, since
			// CreateDirectory throws when a file holds that path.
			string diskeyPathfilename="help", auxPathfilename="bill";
			//待覆盖的文件，需要放置在压缩文件中
			string[] filenames={"CylaNex.exe","upgrade.exe",
				"软件进化历史.txt","bookdb.template","sysdb.template",
				diskeyPathfilename+"\\cylanex.htm",diskeyPathfilename+"\\cylanex.js",diskeyPathfilename+"\\cylanex.swf",
				auxPathfilename+"\\readme.txt"};

			// 组织存放帮助文件的目标路径
			string diskeypath=dstDir+"\\"+diskeyPathfilename;

			if(File.Exists(diskeypath)){ // 如果有同名文件，就删除之
				File.Delete(diskeypath);
			}
			if (!Directory.Exists(diskeypath)){ // 帮助文件的目标目录不存在就创建之
				Directory.CreateDirectory(diskeypath);
			}

			// 组织存放仿真发票资料的目标路径
			string auxpath=dstDir+"\\"+auxPathfilename;

			if(File.Exists(auxpath)){ // 如果有同名文件，就删除之
				File.Delete(auxpath);
			}
			if (!Directory.Exists(auxpath)){ // 仿真发票资料的目标目录不存在就创建之
				Directory.CreateDirectory(auxpath);
			}

			// 复制压缩文件中的升级文件文件到目标目录
			foreach(string filename in filenames){
				// A listed file that is missing from srcDir makes File.Copy throw, and Main
				// reports this as a missing package file.
				File.Copy(srcDir+"\\"+filename, dstDir+"\\"+filename,true);
			}
		}

		static void Main(string[] args){
			// 如果调用的参数个数错误，就中止执行
			if(args.Length!=4){
				MessageBox.Show("本程序不可以单独运行，即将退出。\r\n请运行本软件的主程序YiYi.exe", "操作出错");
				return;
			}

			// 主程序的进程名
			string exe_name=args[0];

			// 升级类型：“用户版A”或“管理版B”
			string set_type=args[1];

			// 升级的目标目录
			string dstDir=args[2];

			// 备份文件名
			string backupSetName=args[3];

			// 获取资源存放的解压目录
			string srcDir=Application.StartupPath;

			// 查找主程序是否正在运行，若正在运行就转入等待
			Process[] myProcesses=Process.GetProcessesByName(exe_name);
			// Polls every 100 ms with no time limit until no process with that name is left.
			while(myProcesses.Length!=0){
				Thread.Sleep(100);
				myProcesses=Process.GetProcessesByName(exe_name);
			}

			// 使用GUID创建一个唯一的存放压缩文件临时解压目录
			string extractDirectory = Path.GetTempPath() +@"\CylanexJiZhang\"+Guid.NewGuid().ToString();
			Directory.CreateDirectory(extractDirectory);

			// For any type other than "A" nothing is staged, so the folder copied below stays
			// empty.
			try{
				// 用户版时，将待升级文件复制到临时目录
				if(set_type=="A"){
					CopyFiles(srcDir, extractDirectory);
				}
			}
			catch{
				MessageBox.Show("待升级软件压缩包中文件丢失，请从软件主页重新下载。\r\n"+
					"原版本的一一记账软件至今没有做任何修改，可以继续正常使用。",
					"升级出错");
				return;
			}

			// 组织升级过程日志信息
			string finishedMsg="升级过程记录：\r\n";

			// The log returned by CopyDirectory is discarded; only success or an exception is used
			// here.
			try{
				// 将压缩文件扩展到目标目录中
				CopyDirectory(extractDirectory, dstDir);
				finishedMsg="软件升级完成！";
			}
			catch{ //升级失败
				string logMsg="太遗憾了，软件升级失败，欢迎到主页给我们报错，谢谢！\r\n\r\n";
				logMsg+="在软件升级之前，包括所有账簿数据在内的整个一一记账软件被备份为\r\n";
				logMsg+="\t"+backupSetName+"\r\n\r\n";
				logMsg+="请解压此备份压缩包后，继续正常使用。\r\n\r\n";
				MessageBox.Show(logMsg,"升级出错");

				// 打开包含备份文件的目录
				Process.Start("explorer", "/select,\""+backupSetName+"\"");
				return;
			}

			// 输出升级完成信息
			finishedMsg+="\r\n即将重新启动一一记账软件。\r\n";
			finishedMsg+="软件启动后，请点击菜单\"帮助\"--\"帮助\"查看新版本的帮助文件。\r\n";
			// MessageBox.Show blocks, so the program restarts only after the user closes this box.
			MessageBox.Show(finishedMsg,"升级完成");

			// 启动新的程序
			Process.Start(dstDir+"\\CylaNex.exe");
		}
	}
}
