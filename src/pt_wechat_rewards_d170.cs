/*
 * Carries the claim state and claim time as two unsigned 32-bit fields, read and written state
 * first, then time.
 */
using st.net.NetBase;

/// <summary>
/// 微信分享是否领取
/// </summary>
public class pt_wechat_rewards_d170 : Pt {
  /// <summary>
  /// 0 未领取， 1 已领取 
  /// </summary>
  public uint wechat_rewards_state;
  /// <summary>
  /// 领取时间 
  /// </summary>
  public uint wechat_rewards_time;

/// <summary>
/// 53616 is 0xD170, matching the class name suffix.
/// </summary>
public pt_wechat_rewards_d170() {Id = 53616;}

  public override Pt createNew() { return new pt_wechat_rewards_d170(); }

  public override void fromBinary(byte[] binary) {
    reader = new ByteReader(binary);
    wechat_rewards_state = reader.Read_uint();
    wechat_rewards_time = reader.Read_uint();
  }

  public override byte[] toBinary() {
    writer = new ByteWriter();
    // Swapping these two writes would make the receiver read the time as the state.
    writer.write_int(wechat_rewards_state);
    writer.write_int(wechat_rewards_time);
    return writer.data;
  }

}
