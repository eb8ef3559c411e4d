/*
 * GetEngine creates one GCloudVoiceEngine on its first call and returns that same instance on
 * every later call.
 */
using UnityEngine;

namespace gcloud_voice
{
    class GCloudVoice
    {
        private static IGCloudVoice instance = null;

        public static IGCloudVoice GetEngine()
        {
            if (instance == null)
            {
                instance = new GCloudVoiceEngine();
            }
            return instance;
        }
    }
}
