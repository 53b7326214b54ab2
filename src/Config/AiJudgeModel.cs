/*
 * Holds a named, grouped AI judging entry, with IsUse stored as text beside the separate boolean
 * IsUseAI.
 */
namespace Brivono.Dalvarix.Model.Config
{
    public class AiJudgeModel
    {
        public string Name { get; set; }
        public string ID { get; set; }
        public string Group { get; set; }
        public  string IsUse { get; set; }

        /// <summary>
        /// 是否使用AI判级
        /// </summary>
        public bool IsUseAI { get; set; }

    }
}
