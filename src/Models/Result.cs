/*
 * Response envelope returned by the account and work-log actions. IsSuccess and Message report the
 * outcome. WorkLogId and WorkLogDetailId are set only by SaveWorkLogs, to return the saved log and
 * detail ids; other results leave them null.
 */
using System.Web;

namespace ProjectManageMobile.Models
{
    public class Result
    {
        private bool isSuccess;
        private string message;

        private string workLogId;

        private string workLogDetailId;

        public Result()
        {
        }
        /// <summary>
        /// 程序处理成功与否
        /// </summary>
        public bool IsSuccess
        {
            set { this.isSuccess = value; }
            get { return this.isSuccess; }
        }
        /// <summary>
        /// 失败时错误提示信息
        /// </summary>
        public string Message
        {
            set { this.message = value; }
            get { return this.message; }
        }

        public string WorkLogId
        {
            get { return workLogId; }
            set { workLogId = value; }
        }

        public string WorkLogDetailId
        {
            get { return workLogDetailId; }
            set { workLogDetailId = value; }
        }
    }
}
