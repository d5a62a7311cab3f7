/*
 * Stores a local file into a SQL Server FILESTREAM column and reads one back as an image, all
 * inside an ambient TransactionScope. Each public method runs a caller-supplied query, takes the
 * blob's path and the transaction context from the first row, then passes both to a private helper
 * that streams bytes through SqlFileStream. That helper must finish before scope.Complete runs,
 * because the context token belongs to the open transaction. The two static strings are query
 * shapes whose column order matches the index each method expects.
 */
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Drawing;
using System.IO;
using System.Transactions;

namespace MELROLIX.Core.db.mssql
{
    public class filestreams
    {
        /// <summary>
        /// The SELECT returns path at column 0 and context at column 1, so this shape goes with
        /// InsertFileStreamFile and a context index of 1.
        /// </summary>
        public static string FilestreamExampleforInsertFileStream =
                "INSERT INTO PhotoAlbum(PhotoId, Description) VALUES(@PhotoId, @Description); " +
                    "\n" +
                " SELECT Photo.PathName(), GET_FILESTREAM_TRANSACTION_CONTEXT() FROM PhotoAlbum " +
                    " WHERE PhotoId = @PhotoId; ";

        /// <summary>
        /// Description is column 0, path column 1 and context column 2, so this shape goes with
        /// selectFileStreamImage and a context index of 2.
        /// </summary>
        public static string SelectTSqlExampleforSelectFileStreamImage = " SELECT " +
    " Description," +
        "Photo.PathName(), GET_FILESTREAM_TRANSACTION_CONTEXT() FROM PhotoAlbum " +
        " WHERE PhotoId = @PhotoId";

        /// <summary>
        /// Reads the path from column 0 whatever index is passed, and the context from the given
        /// column; only the first row is used.
        /// </summary>
        public static void InsertFileStreamFile(
                    string _connstring,
                    string _filename,
                    string _query,
                    int filestreamTransactionContextLocation)
        {
            using (var scope = new TransactionScope())
            {
                string serverPath;
                byte[] serverTxn;

                using (SqlConnection connection = new SqlConnection(_connstring))
                {
                    connection.Open();

                    using (SqlCommand command = new SqlCommand(_query, connection))
                    {
                        using (SqlDataReader reader = command.ExecuteReader())
                        {
                            reader.Read();

                            serverPath = reader.GetSqlString(0).Value;
                            serverTxn = reader.GetSqlBinary(filestreamTransactionContextLocation).Value;
                            reader.Close();
                        }
                    }

                    // Write file to the server, using clientPath and serverPath.
                    SaveFileToServer(_filename, serverPath, serverTxn);
                }

                // Commits the transaction; leaving the scope without this rolls it back, which
                // discards the bytes written by SaveFileToServer.
                scope.Complete();
            }
        }

        /// <summary>
        /// Reads the path from the column just before the given context index, so an index of 2
        /// reads the path from column 1.
        /// </summary>
        public static Image selectFileStreamImage(string _connectionstring, string _query, int filestreamTransactionContextLocation)
        {
            using (var scope = new TransactionScope())
            {
                Image image;
                string serverPath;
                byte[] serverTxn;

                using (SqlConnection connection = new SqlConnection(_connectionstring))
                {
                    connection.Open();

                    using (SqlCommand command = new SqlCommand(_query, connection))
                    {
                        using (SqlDataReader reader = command.ExecuteReader())
                        {
                            reader.Read();

                            // The path is the column before the transaction context, as in
                            // the select example, where Description comes first.
                            serverPath = reader.GetSqlString(filestreamTransactionContextLocation - 1).Value;
                            serverTxn = reader.GetSqlBinary(filestreamTransactionContextLocation).Value;
                            reader.Close();
                        }
                    }

                    // Runs before scope.Complete because the context token is only valid while
                    // this transaction is still open.
                    image = LoadImage(serverPath, serverTxn);
                }

                scope.Complete();
                return image;
            }
        }

        /// <summary>
        /// Copies the whole stream into memory before decoding, so the image does not depend on the
        /// SqlFileStream after it is disposed.
        /// </summary>
        private static Image LoadImage(string filePath, byte[] txnToken)
        {
            Image image;

            using (SqlFileStream sqlFS = new SqlFileStream(filePath, txnToken, FileAccess.Read))
            {
                // The image keeps reading its stream, so it gets a copy that stays open with it.
                MemoryStream imageStream = new MemoryStream();
                sqlFS.CopyTo(imageStream);
                image = Image.FromStream(imageStream);
                sqlFS.Close();
            }

            return image;
        }

        private static void SaveFileToServer(string clientPath, string serverPath, byte[] serverTxn)
        {
            // 512 KB, or 524288 bytes per chunk; a 1,200,000-byte file is written as 524288,
            // 524288 and 151424 bytes.
            const int BufferSize = 1024 * 512;

            using (FileStream sourceStream = new FileStream(clientPath, FileMode.Open, FileAccess.Read))
            {
                // Open the SqlFileStream to write to the database.
                using (SqlFileStream destinationStream = new SqlFileStream(serverPath, serverTxn, FileAccess.Write))
                {
                    byte[] buffer = new byte[BufferSize];
                    int bytesRead;

                    // Read from the local file and write to SQL Server.
                    while ((bytesRead = sourceStream.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        // Writes only bytesRead bytes, so a short final read does not send stale
                        // buffer contents.
                        destinationStream.Write(buffer, 0, bytesRead);
                        destinationStream.Flush();
                    }
                    destinationStream.Close();
                }
                sourceStream.Close();
            }
        }
    }
}
