/*
 * xUnit tests that drive the client main form against a test render server to check job
 * submission, chunked archive uploads, resuming them, and pausing them. Each test first signs in a
 * fresh user, then registers an upload or opens the main form, and polls the server database and
 * storage until the expected state appears. The Temp helper makes unique scratch folders, and Stat
 * reads a task's status, which the tests treat as 1 once uploaded and -2 once stopped.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using CCWin.SkinControl;
using NORDENIA.AppCore;
using NORDENIA.Db.Dao.TranferServiceReference;
using Xunit;

namespace NORDENIA.Client.UIManager.Tests
{
    /// <summary>
    /// xUnit runs tests of one collection one after another, never in parallel, so these tests
    /// share the server one at a time.
    /// </summary>
    [Collection("server")]
    public class UploadTests
    {
        static string Temp(string name)
        {
            // The GUID in "N" format makes each call give a new folder even for the same name; the
            // path has no trailing separator, so callers add "/" themselves.
            string path = Path.Combine(Path.GetTempPath(), name + "_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(path);
            return path;
        }

        static object Stat(int userFileId)
        {
            return RenderServer.Db.Scalar("SELECT Task_StatId FROM RENDER_TASK WHERE Task_FileId=@p0", userFileId);
        }

        [Fact]
        public void StartWithAJobPacksAndUploadsTheFolder()
        {
            // A new user per test keeps the queries filtered by AppConfig.UserId from seeing other
            // tests' tasks.
            ServerFixture.SignIn(ServerFixture.NewUser("pw"), "pw");
            // A start value without a job name submits nothing, and the window opens.
            AppConfig.AutoRendFile = Temp("scene") + "/";
            JobListTests.OpenMain().Close();
            // Opening the main form consumes the start value, leaving AutoRendFile null.
            Assert.Null(AppConfig.AutoRendFile);

            string folder = Temp("my scene") + "/";
            File.WriteAllText(folder + "render.xml", "<?xml version=\"1.0\" encoding=\"utf-8\"?><Job><Frames>1-5</Frames></Job>");
            // A seeded Random gives repeatable content, compared byte for byte after unpacking.
            byte[] scene = new byte[300000];
            new Random(1).NextBytes(scene);
            File.WriteAllBytes(folder + "scene.max", scene);

            AppConfig.AutoRendFile = folder + " 提交测试";
            ClientMainForm main = JobListTests.OpenMain();
            Func<object> fileId = () => RenderServer.Db.Scalar("SELECT Task_FileId FROM RENDER_TASK WHERE Task_UserId=@p0 AND Task_JobName='提交测试' AND Task_StatId=1", AppConfig.UserId);
            Assert.NotNull(UiDriver.WaitFor(fileId, 60));
            // Submission removes the source folder once it is packed.
            Assert.False(Directory.Exists(folder));
            // The job XML is stored under the jobs directory as Task_Name plus ".xml".
            Assert.Contains("<Frames>1-5</Frames>", File.ReadAllText(Path.Combine(RenderServer.Storage.Dir("jobs"), RenderServer.Db.Scalar("SELECT Task_Name FROM RENDER_TASK WHERE Task_FileId=@p0", fileId()) + ".xml")));

            string unpacked = Temp("unpacked");
            // fileId() queries the database again here; 7z takes -p and -o with no space before
            // their values.
            Assert.True(NORDENIA.ConfigTools.CommandTools.Instance.RunProcess("7z", "x -p" + NORDENIA.ConfigTools.AppMainConfig.GetConfigStr("7Z_PASSWD") + " -o\"" + unpacked + "\" \"" + RenderServer.Storage.Archive(Convert.ToInt32(fileId())) + "\""));
            Assert.Equal(scene, File.ReadAllBytes(Path.Combine(unpacked, "scene.max")));
            Assert.Contains("已上传", JobListTests.Column(JobListTests.Page<AutoRenderCtrl>(main), "Task_StatName", s => s.Contains("已上传")));
            main.Close();
        }

        /// <summary>An archive registered for upload as CreateUploadUserFile leaves it; returns the upload record.</summary>
        static RenderUserFile Registered(byte[] content, int threadNum)
        {
            // Registers job "续传" for a fresh folder holding job.7z with empty job XML, ignoring
            // the ok, path and ip outputs, then creates the upload record split across threadNum
            // workers.
            string archive = Path.Combine(Temp("archive"), "job.7z");
            File.WriteAllBytes(archive, content);
            bool ok = false;
            string path = "", ip = "";
            int fileId = new RenderServer.TransferService().UploadRenderJobXml("续传", Path.GetDirectoryName(archive) + "/", AppConfig.UserId, AppConfig.UserName, new byte[0], out ok, out path, out ip);
            return new RenderServer.TransferService().CreateUploadUserFile(fileId, archive, threadNum);
        }

        [Fact]
        public void InterruptedUploadResumesAtTheStoredChunks()
        {
            ServerFixture.SignIn(ServerFixture.NewUser("pw"), "pw");
            // 656360 bytes make 11 chunks of 65536, ten full and a 1000-byte tail, which is the 11
            // at the end of each chunk key.
            byte[] content = new byte[10 * 65536 + 1000];
            new Random(2).NextBytes(content);
            RenderUserFile file = Registered(content, 3);
            bool miss;
            // The first session sent chunks 0 and 1 of block 0 (chunks 0-2) before it was cut off.
            for (int i = 0; i < 2; i++)
                Assert.True(new RenderServer.UploadService().FileBlockUpload(i + "-0-2-11", false, content.Skip(i * 65536).Take(65536).ToArray(), file.UserFile_Id, out miss));

            // Opening the main form picks up the unfinished upload and sends only the chunks the
            // server still lacks.
            ClientMainForm main = JobListTests.OpenMain();
            Assert.True(UiDriver.WaitFor(() => Convert.ToInt32(Stat(file.UserFile_Id)) == 1, 30));
            Assert.Equal(content, File.ReadAllBytes(RenderServer.Storage.Archive(file.UserFile_Id)));
            // The client archive is deleted only after the server has combined the upload.
            Assert.True(UiDriver.WaitFor(() => !File.Exists(file.UserFile_ClientPath), 10));
            main.Close();
        }

        [Fact]
        public void BlocksOfOneChunkAreCombined()
        {
            ServerFixture.SignIn(ServerFixture.NewUser("pw"), "pw");
            // 131172 bytes make 3 chunks, so with 3 workers each block holds exactly one chunk.
            byte[] content = new byte[2 * 65536 + 100];
            new Random(6).NextBytes(content);
            RenderUserFile file = Registered(content, 3);
            ClientMainForm main = JobListTests.OpenMain();
            Assert.True(UiDriver.WaitFor(() => Convert.ToInt32(Stat(file.UserFile_Id)) == 1, 30));
            Assert.Equal(content, File.ReadAllBytes(RenderServer.Storage.Archive(file.UserFile_Id)));
            main.Close();
        }

        [Fact]
        public void ChunksTheServerLacksAreSentAgain()
        {
            ServerFixture.SignIn(ServerFixture.NewUser("pw"), "pw");
            // 393716 bytes make 7 chunks, 0 to 6, all sent by the single worker.
            byte[] content = new byte[6 * 65536 + 500];
            new Random(3).NextBytes(content);
            RenderUserFile file = Registered(content, 1);
            // Stale positions: the worker believes chunks 0-4 arrived, the server has none of them.
            file.UserFile_ServerPath = "5";
            bool done = false;
            MutilUploadFileInfo upload = new MutilUploadFileInfo(file, info => done = true);
            upload.DoUpload();
            Assert.True(UiDriver.WaitFor(() => done, 30));
            // The combined archive matches the content despite the stale starting position.
            Assert.Equal(content, File.ReadAllBytes(RenderServer.Storage.Archive(file.UserFile_Id)));
            // Counted: chunk 5, then the missing 0-4 and chunk 6 (its first send was refused for the gaps).
            Assert.Equal(6 * 65536 + 500, upload.Tran_IntervalData);
        }

        [Fact]
        public void StopPausesTheRunningUploadAndStartResumesIt()
        {
            ServerFixture.SignIn(ServerFixture.NewUser("pw"), "pw");
            // 24 MiB is 384 chunks of 65536 bytes.
            byte[] content = new byte[24 * 1024 * 1024];
            new Random(5).NextBytes(content);
            RenderUserFile file = Registered(content, 3);
            // Counts the files in the server's upload folder for this record, one per stored
            // chunk.
            Func<int> stored = () => Directory.GetFiles(RenderServer.Storage.Dir("upload", file.UserFile_Id.ToString())).Length;

            ClientMainForm main = JobListTests.OpenMain();
            AutoRenderCtrl jobs = JobListTests.Page<AutoRenderCtrl>(main);
            JobListTests.Column(jobs, "Task_JobName", n => n.Contains("续传"));
            Assert.True(UiDriver.WaitFor(() => stored() > 0, 30));
            JobListTests.Select(jobs, "续传");
            Assert.Equal("确定停止所选任务?", UiDriver.MessageOf(UiDriver.Field<SkinButton>(jobs, "Btn_Stop").PerformClick));
            // Stopping sets the task status to -2.
            Assert.True(UiDriver.WaitFor(() => Convert.ToInt32(Stat(file.UserFile_Id)) == -2, 10));
            int chunks = stored();
            // A condition that is never true makes WaitFor a plain pause for its full limit.
            UiDriver.WaitFor(() => false, 8);
            // Only the chunks already on their way when the stop reached the workers land afterwards, a few per worker.
            Assert.InRange(stored(), chunks, chunks + 12);
            // Fewer than all 384 chunks stored shows the stop came before the upload finished.
            Assert.True(chunks < 384);
            Assert.False(File.Exists(RenderServer.Storage.Archive(file.UserFile_Id)));
            // The server has not combined the chunks, and the client archive is kept for resuming.
            Assert.True(File.Exists(file.UserFile_ClientPath));

            // 开始 resumes the paused upload, and a second 停止 pauses it again.
            Assert.Equal("确定开始所选任务?", UiDriver.MessageOf(UiDriver.Field<SkinButton>(jobs, "Btn_Start").PerformClick));
            // More than 24 new chunks after 开始 shows the upload carried on from where it stopped.
            Assert.True(UiDriver.WaitFor(() => stored() > chunks + 24, 30));
            Assert.Equal("确定停止所选任务?", UiDriver.MessageOf(UiDriver.Field<SkinButton>(jobs, "Btn_Stop").PerformClick));
            Assert.True(UiDriver.WaitFor(() => Convert.ToInt32(Stat(file.UserFile_Id)) == -2, 10));
            chunks = stored();
            UiDriver.WaitFor(() => false, 8);
            Assert.InRange(stored(), chunks, chunks + 12);
            Assert.False(File.Exists(RenderServer.Storage.Archive(file.UserFile_Id)));
            main.Close();
        }
    }
}
