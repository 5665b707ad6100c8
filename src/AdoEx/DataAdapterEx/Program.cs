/*
 * Reads a connection string from a text file, loads the authors query into a DataSet, changes one
 * cell and writes it back through a command builder that generates the update SQL. Fill must run
 * before the edit, and Update sends only rows marked modified.
 */
using System.Data.SqlClient;
using System.Linq;
using System.Data;

namespace DataAdapterEx
{
    class Program
    {
        /// <summary>
        /// Rows[4][2] means the fifth row and third column, so the table needs at least five rows.
        /// </summary>
        static void Main(string[] args)
        {
            //定义连接数据库的字符串
            string connString = GetConnectStringFromConfigFile();
            //实例化一个DataAdapter的对象
            SqlDataAdapter da = new SqlDataAdapter("select * from authors", connString);
            //定义使SqlDataAdapter与数据文件保持同步的命令生成器
            //只有当SqlDataAdapter在单表映射时才会使用该命令生成器，并且要求在执行update或者delete之前填充DataSet
            //这样SqlDataAdapter在执行更新的时候，才会调用SqlCommandBuider自动生成相应的命令执行更新操作
            SqlCommandBuilder cb = new SqlCommandBuilder(da);
            //定义DataSet容器用于接收SqlDataAdapter中的数据
            DataSet ds = new DataSet();
            //利用DataAdapter对象的方法填充DataSet
            //可以向DataSet容器中放多个表(或多个结果集),并且可以在一个DataSet容器中放置不同表的数据
            da.Fill(ds, "authors");
            //修改DataSet中的数据
            ds.Tables[0].Rows[4][2] = "Bob";
            //将DataSet中据修改提交到数据库
            da.Update(ds, "authors");
        }
        static string GetConnectStringFromConfigFile()
        {
            // The path is relative to the working directory, and the text is returned as-is,
            // including any trailing newline.
            return System.IO.File.ReadAllText("connection.txt");
        }
    }
}
