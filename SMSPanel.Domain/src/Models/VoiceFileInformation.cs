/*
 * VoiceFileInformation is an entity for an uploaded voice file: the creator id, a string VoiceID,
 * a name, an optional duration, a status, a description and an extension. VoiceSMSDetailsInfoModel
 * is a struct with delivery details of a voice SMS: status, send time, success and failure counts,
 * total count and a reference id.
 */
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Enums;
using System;
using System.ComponentModel.DataAnnotations;

namespace SMSPanel.Domain.Models
{
    public class VoiceFileInformation : CommonModelEntity
    {
        public int ID { get; set; }

        public int Users_Id_Creator { get; set; }

        public string VoiceID { get; set; }

        public string VoiceName { get; set; }

        public int? Duration { get; set; }

        public VoiceFileStatus VoiceStatus { get; set; }

        public string Description { get; set; }

        public DateTime? CreateDateTime { get; set; }

        public string VoiceExtension { get; set; }

    }

    /// <summary>
    /// A struct, so assignment copies it, and changing the copy leaves the original as it was.
    /// </summary>
    public struct VoiceSMSDetailsInfoModel
    {
        public int VoiceSmsInOutBoxId { get; set; }
        public SMSStatus SendStatus { get; set; }
        public DateTime? SendTime { get; set; }
        public int? RecSuccess { get; set; }
        public int? RecFailed { get; set; }
        public int RecCount { get; set; }
        public string RefId { get; set; }
    }

}
